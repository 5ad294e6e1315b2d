/*
 * Tutorial slideshow in which each click on Btn_BG hides the current text and shows the next image
 * and text. The two arrays are indexed in parallel, so TextList needs at least as many entries as
 * ImageList. Images already shown stay visible under later ones until the sequence ends.
 */
using Google;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UINewPlayerAnim : BaseUIForm
    {
        public Transform[] ImageList;
        public Transform[] TextList;
        /// <summary>
        /// Index of the current slide. OnEnable does not reset it, so only the end-of-sequence
        /// branch does. With three images, clicks move it from 0 to 1 to 2, and the third click
        /// makes it 3 and triggers the reset.
        /// </summary>
        int n = 0;
        private void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.PopUp;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.HalfLucecy;
            Game.C_Localization.AllBulitText(this.gameObject);
            
            RigisterButtonObjectEvent("btn_Closed", p => {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_UI.CloseUIForms("UINewPlayerAnim");
            });
            RigisterButtonObjectEvent("Btn_BG", p => {
                Game.C_Audio.PlaySound("Btn_Click");
                TextList[n].gameObject.SetActive(false);
                n++;
                // After the last slide the form closes and sends "newPlayerAnim", once per pass
                // through the slides; the next opening starts again from the first slide.
                if (n >= ImageList.Length)
                {
                    n = 0;
                    // Image 0 stays active as the base slide, and only the later ones are hidden.
                    for (int i = 1; i < ImageList.Length; i++) ImageList[i].gameObject.SetActive(false);
                    TextList[0].gameObject.SetActive(true);
                    Game.C_UI.CloseUIForms("UINewPlayerAnim");
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("newPlayerAnim", 0));
                }
                else {
                    ImageList[n].gameObject.SetActive(true);
                    TextList[n].gameObject.SetActive(true);
                }
            });
        }

        private void OnEnable()
        {
          
        }

     
    }
}
