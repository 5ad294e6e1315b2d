/*
 * A pop-up form that walks through tutorial panels in two sequences started by UI messages. Each
 * message sets the panel range and shows its first panel. Each click on Btn_BG hides the current
 * panel and shows the next one. When index equals indexEnd, the click instead clears the battle
 * Pause and GameEnd flags and closes the form.
 */
using WELRINOR;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace WELRINOR
{
    public class UIBattle_NewPlayer : BaseUIForm
    {
        public Transform[] Panel;
        int index;
        int indexEnd;
        #region Life Cycle
        void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.PopUp;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.ReverseChange;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(gameObject);
            RigisterButtonObjectEvent("Btn_BG", (go) =>
            {
                // Both fields start at 0, so a click before any message closes the form at once.
                if (index == indexEnd)
                {
                    Game.C_TempData.Battle.Pause = false;
                    Game.C_TempData.Battle.GameEnd = false;
                    Game.C_UI.CloseUIForms("UIBattle_NewPlayer");
                }
                else
                {
                    Panel[index].gameObject.SetActive(false);
                    index++;
                    Panel[index].gameObject.SetActive(true);
                }

            }); 
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, p =>
            {
                if (p.Key == "ShowNewPlayer_0")
                {
                    // Covers panels 0 to 3: three clicks advance and the fourth closes; other
                    // panels are left as they are.
                    index = 0;
                    indexEnd = 3;
                    Panel[index].gameObject.SetActive(true);

                }
                if (p.Key == "ShowNewPlayer_1")
                {
                    for (int i = 0; i < Panel.Length; i++)
                    {
                        Panel[i].gameObject.SetActive(false);
                    }
                    // Covers panels 4 and 5, so one click advances and the next closes; Panel
                    // needs at least six entries.
                    index = 4;
                    indexEnd = 5;

                    Panel[index].gameObject.SetActive(true);
                }

            }); 
        }
        #endregion
    }
}
