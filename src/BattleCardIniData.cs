/*
 * Holds one card's battle values and duplicates them into a fresh instance through CpoyData.
 */
using UnityEngine;


namespace WELRINOR
{
    public class BattleCardIniData
    {
        public int UId;
        public int CfgId;
        public int Type;
        public int Frist;//优先级
        public int Bless;//祝福 伤害减免
        public int Carp; //造成几次伤害
        public Vector3 pos;
        public int AddHp;
        public int AddAttack;
        public int AddCost;
        public bool Trigger;
        /// <summary>
        /// Copies every field into a new object. A nonzero CarpId replaces Carp, so CpoyData(3)
        /// gives Carp 3, while the default 0 keeps the source value, so 0 cannot be forced. Vector3
        /// is a struct, so pos is copied by value.
        /// </summary>
        public BattleCardIniData CpoyData(int CarpId = 0)
        {
            BattleCardIniData iniData = new BattleCardIniData();
            iniData.UId = this.UId;
            iniData.CfgId = this.CfgId;
            iniData.Type = this.Type;
            if (CarpId == 0)
            {
                iniData.Carp = this.Carp;
            }
            else
            {
                iniData.Carp = CarpId;
            }
            iniData.pos = this.pos;
            iniData.AddHp = this.AddHp;
            iniData.AddAttack = this.AddAttack;
            iniData.AddCost = this.AddCost;
            iniData.Trigger = this.Trigger;
            iniData.Frist = this.Frist;
            iniData.Bless = this.Bless;

            return iniData;
        }
    }

}
