namespace WELRINOR
{
    /// <summary>Experience of a finished run: the hero, the experience before it and what it added.</summary>
    public class ExpData
    {
        public int id;
        public int OldExp;
        public int AddExp;
    }
}
