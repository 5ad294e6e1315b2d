namespace WELRINOR
{
    /// <summary>One score line of a finished run: the setting row id and how many were reached.</summary>
    public class ScoreData
    {
        public int id;
        public int Count;
    }
}
