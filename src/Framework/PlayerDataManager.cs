namespace WELRINOR
{
    /// <summary>
    /// The saves: each part is loaded, or made new, when the game starts.
    /// </summary>
    public class PlayerDataManager
    {
        public PlayData Play = new PlayData();
        public HeroData Hero = new HeroData();
        public DeskData Desk = new DeskData();
        public TreaData Trea = new TreaData();
        public MazeData Maze = new MazeData();
        public LogsData Logs = new LogsData();
        public CityData City = new CityData();

        public PlayerDataManager()
        {
            Play.IniPlayData();
            Hero.IniPalyerHeroData(0, 0, 0, 0, 0);
            Desk.IniCardsDeskData(0);
            Trea.IniTreaDeskData();
            Maze.IniMazeData();
            Logs.IniLogsData();
        }
    }
}
