namespace WELRINOR
{
    /// <summary>One queued effect of the maze overlay: its type and the card it shows.</summary>
    public class Showdata
    {
        public int type;
        public CardData data;
    }
}
