using System.Collections.Generic;

namespace WELRINOR
{
    public class DeskData
    {
        public Dictionary<int, CardData> Dic_CardsDeskData = new Dictionary<int, CardData>();

        /// <summary>
        /// Loads the stored deck, or starts an empty one for the hero.
        /// </summary>
        public void IniCardsDeskData(int heroId)
        {
            Dic_CardsDeskData = Tools.LoadPersistentData<Dictionary<int, CardData>>("SaveDesk");
        }

        public void SaveCardsDeskData()
        {
            Tools.SavePersistentData("SaveDesk", Dic_CardsDeskData);
        }

        public void DeleteDeskData()
        {
            Tools.DestroyPersistentData("SaveDesk");
        }
    }
}
