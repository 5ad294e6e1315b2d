/*
 * Scene ids for SceneManager.LoadScene start at 1, so 0 names no scene.
 */
namespace WELRINOR
{
    public enum SceneEnum
    {
        Logon = 1,
        Main = 2,
        Maze = 3,
        Battle = 4,
        City = 5,
    }
}
