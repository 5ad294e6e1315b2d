using UnityEngine;
using UnityEngine.UI;
namespace WELRINOR
{
    public class UIInputPop : BaseUIForm
    {
        public Text InpuText;

        private void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.PopUp;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.ReverseChange;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.HalfLucecy;
            Game.C_Localization.AllBulitText(gameObject);
            RigisterButtonObjectEvent("Btn_Rerturn", P =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                // Cancelling clears any seed, not just closing the dialog.
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("ClearSeed", 0));
                Game.C_UI.CloseUIForms("UIInputPop");
            });
            RigisterButtonObjectEvent("Btn_OK", P =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                // An empty field, or one that is not a number, closes without changing the seed.
                // Dashes are stripped so a seed typed in dash-separated groups parses as one number.
                if (ulong.TryParse(InpuText.text.Replace("-",""), out ulong val))
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("SetSeed", val));
                }
                Game.C_UI.CloseUIForms("UIInputPop");
            });
        }
    }
}
