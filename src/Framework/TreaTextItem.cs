using UnityEngine.UI;

namespace WELRINOR
{
    /// <summary>
    /// A treasure by name, with " X" and the count when more than one is held.
    /// </summary>
    public class TreaTextItem : BaseUIItem
    {
        public void C_ShowTreaItem(int treaId, int count)
        {
            Game.C_Localization.BulitText(GetComponent<Text>(), Game.C_CfgData.DataCfg_Treasure[treaId].Name, null, count > 1 ? " X" + count : "");
        }
    }
}
