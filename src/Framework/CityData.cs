using System.Collections.Generic;

namespace WELRINOR
{
    public class CityData
    {
        /// <summary>True until a city is started.</summary>
        public bool IsNewCity => !Tools.ExistPersistentData("SaveCity");

        /// <summary>Starts the city save when there is none; the city itself is not in this code.</summary>
        public void IniCityData()
        {
            if (IsNewCity) Tools.SavePersistentData("SaveCity", new Dictionary<string, int>());
        }

        public void DeleteCityData()
        {
            Tools.DestroyPersistentData("SaveCity");
        }
    }
}
