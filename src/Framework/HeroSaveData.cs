/*
 * The hero record that HeroData writes to SaveHero as JSON. When HeroData makes a new record, it
 * sets only the hero, pet, MzSkill, base card and gold. Every other field starts at 0, false or
 * the dictionaries below.
 */
using System;
using System.Collections.Generic;

namespace WELRINOR
{
    [Serializable]
    public class HeroSaveData
    {
        public int m_HeroId;
        public int m_HeroHp;
        public int m_HeroHpMax;
        public int m_HeroGold;
        public int m_GameHeroLevel;
        public int m_HeroTalent_Point;
        public int m_BaseCard;
        public int m_PetId;
        public int m_PetLevel;
        public int m_PetCoolDown;
        public int m_MzSkill_Id;
        public int m_MzSkill_CoolDown;
        public int m_Ads_Show;
        public bool m_AutoIniSeed;
        /// <summary>
        /// Json.NET writes these enum keys by member name, so renaming a member breaks the match
        /// with saved records.
        /// </summary>
        public Dictionary<Enum_HeroBattleAtt, int> m_HeroBatleAtt = new Dictionary<Enum_HeroBattleAtt, int>
        {
            { Enum_HeroBattleAtt.Attack, 0 }, { Enum_HeroBattleAtt.Defend, 0 }, { Enum_HeroBattleAtt.Power, 0 }, { Enum_HeroBattleAtt.Defence_Magic, 0 },
        };
        public Dictionary<Enum_HeroMazeAtt, int> m_HeroMazeAtt = new Dictionary<Enum_HeroMazeAtt, int> { { Enum_HeroMazeAtt.PetCoolDown, 0 } };
    }
}
