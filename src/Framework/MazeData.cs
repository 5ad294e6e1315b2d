/*
 * Keeps the maze map record and mirrors it to SaveMaze. If no file exists, loading gives a fresh
 * record.
 */
namespace WELRINOR
{
    public class MazeData
    {
        public MazeMapData mazeMapData = new MazeMapData();

        /// <summary>True while no maze is saved.</summary>
        public bool IsNewMaze => !Tools.ExistPersistentData("SaveMaze");

        public void IniMazeData()
        {
            mazeMapData = Tools.LoadPersistentData<MazeMapData>("SaveMaze");
        }

        public void SaveMazeData()
        {
            Tools.SavePersistentData("SaveMaze", mazeMapData);
        }

        public void DeleteMazeData()
        {
            // Removes only the file: mazeMapData keeps its values, while IsNewMaze becomes true.
            Tools.DestroyPersistentData("SaveMaze");
        }
    }
}
