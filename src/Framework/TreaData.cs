/*
 * Holds the held treasure counts in memory and mirrors them to SaveTrea. Loading gives an empty
 * map when no file exists, and saving writes the whole map back.
 */
using System.Collections.Generic;

namespace WELRINOR
{
    public class TreaData
    {
        /// <summary>Treasure id to the count held.</summary>
        public Dictionary<int, int> Dic_TreasureDeskData = new Dictionary<int, int>();

        public void IniTreaDeskData()
        {
            Dic_TreasureDeskData = Tools.LoadPersistentData<Dictionary<int, int>>("SaveTrea");
        }

        public void SaveTreaDeskData()
        {
            Tools.SavePersistentData("SaveTrea", Dic_TreasureDeskData);
        }

        public void DeleteTreaData()
        {
            // Leaves the in-memory map unchanged.
            Tools.DestroyPersistentData("SaveTrea");
        }
    }
}
