/*
 * A leaderboard entry as plain public fields; cards and treasure stay null until they are
 * assigned.
 */
namespace WELRINOR
{
    /// <summary>One leaderboard entry.</summary>
    public class PlayerRankData
    {
        public string uname;
        public int score;
        public int nation;
        public int wincount;
        public int[] cards;
        public int[] treasure;
        public string custom;
    }
}
