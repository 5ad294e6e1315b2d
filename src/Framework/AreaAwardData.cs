using System.Collections.Generic;

namespace WELRINOR
{
    /// <summary>Rewards offered after an area; zero or null means not offered.</summary>
    public class AreaAwardData
    {
        public int HP;
        public bool Double_HP;
        public int Gold;
        public bool Double_Gold;
        public int Gold_R;
        public int Gold_T;
        public int Gold_ADS;
        public int PetFood;
        public int[] Treasure;
        public List<int> Cards;
        public int CardAddHp;
    }
}
