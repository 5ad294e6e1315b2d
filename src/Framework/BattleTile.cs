namespace WELRINOR
{
    /// <summary>A tile of the battle grid.</summary>
    public class BattleTile
    {
        public int _x;
        public int _z;
    }
}
