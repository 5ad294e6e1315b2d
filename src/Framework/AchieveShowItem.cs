using UnityEngine.UI;

namespace WELRINOR
{
    /// <summary>
    /// The notice of an achievement reached; it goes after 2 seconds.
    /// </summary>
    public class AchieveShowItem : BaseUIItem
    {
        public Text Name;

        public void C_ShowAchieveItem(int achieveId)
        {
            Game.C_Localization.BulitText(Name, Game.C_CfgData.DataCfg_Achieve[achieveId].Name);
            Destroy(gameObject, 2f);
        }
    }
}
