namespace WELRINOR
{
    /// <summary>Data of the running game that is not saved.</summary>
    public class TempDataManager
    {
        public BattleData Battle = new BattleData();
    }
}
