using System.Collections.Generic;

namespace WELRINOR
{
    /// <summary>The battle in progress: its two sides, the enemy at 0 and the player at 1.</summary>
    public class BattleData
    {
        public bool Pause;
        public bool GameEnd;
        public List<BattlePlayerData> List_Player = new List<BattlePlayerData> { new BattlePlayerData(), new BattlePlayerData() };
    }
}
