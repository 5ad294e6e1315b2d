/*
 * The player's account save, reached through Play.playSaveData. SysUId feeds the hashes made by
 * Tools.idToSave. HeroShop stores those hashes and not raw hero ids, so each entry only counts for
 * the save with the same SysUId.
 */
using System;
using System.Collections.Generic;

namespace WELRINOR
{
    [Serializable]
    public class PlaySaveData
    {
        public string SysUId;
        public int Apple;
        public int Gold_R;
        public List<int> HeroExp;
        public List<int> HeroShop;
        public List<int> HeroGameLevel;
        public List<int> UnLockCard;
        public List<int> UnLockPets;
        public List<int> UnLockTalent;
        public List<int> UnLockDeck;
        public List<int> UnLockTrea;
        public List<int> UnLockAchieve;
        public List<int> UnLockTeam;
        public List<int> UnLockRankCard;
    }
}
