/*
 * Popup shop for three heroes, with ids 0, 1 and 8, each shown in one slot of the Filish and
 * Btn_Buy arrays. Each buy method first checks Tools.TryHeroSaveid for its id. It then appends the
 * Tools.idToSave value to the saved HeroShop list, saves, redraws the slots, lowers the Mask
 * overlay and shows a short-lived localized message. ShowMask and RestShowMask raise the Mask, and
 * PayFild lowers it with message 274 instead.
 */
using Google;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UIHeroShop : BaseUIForm
    {
        /// <summary>
        /// Slots follow the id order in UpDataHeroShop: slot 0 is id 0, slot 1 is id 1 and slot 2
        /// is id 8, so both arrays need at least three entries.
        /// </summary>
        public Transform[] Filish;
        public Transform[] Btn_Buy;
        public Transform Mask;
        public Transform TextPrefab;

        private void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.PopUp;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.HalfLucecy;
            Game.C_Localization.AllBulitText(this.gameObject);

            RigisterButtonObjectEvent("btn_Closed", p => {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_UI.CloseUIForms("UIHeroShop");
            });

        }

        private void OnEnable()
        {
            UpDataHeroShop();
        }

        public void BuyHero_01()
        {
            if (Tools.TryHeroSaveid(0)) return;
            Game.C_PlayerData.Play.playSaveData.HeroShop.Add(Tools.idToSave(0));
            Game.C_PlayerData.Play.SavePlayData();
            UpDataHeroShop();
            Mask.gameObject.SetActive(false);
            ShowText(273);
        }
        /// <summary>
        /// Despite its name, this handles hero id 1, the second slot.
        /// </summary>
        public void BuyHero_04()
        {
            if (Tools.TryHeroSaveid(1)) return;
            Game.C_PlayerData.Play.playSaveData.HeroShop.Add(Tools.idToSave(1));
            Game.C_PlayerData.Play.SavePlayData();
            UpDataHeroShop();
            Mask.gameObject.SetActive(false);
            ShowText(273);
        }
        public void BuyReADS()
        {
            if (Tools.TryHeroSaveid(8)) return;
            Game.C_PlayerData.Play.playSaveData.HeroShop.Add(Tools.idToSave(8));
            Game.C_PlayerData.Play.SavePlayData();
            UpDataHeroShop();
            Mask.gameObject.SetActive(false);
            ShowText(273);
        }

        public void ShowMask()
        {
            Mask.gameObject.SetActive(true);
        }
        /// <summary>
        /// Raises the mask and lowers it again after 5 seconds. The timer keeps running even if a
        /// purchase or PayFild has already lowered the mask.
        /// </summary>
        public void RestShowMask()
        {
            Mask.gameObject.SetActive(true);
            StartCoroutine(YieldcloseMask(5));
        }
        IEnumerator YieldcloseMask(float time)
        {
            yield return new WaitForSeconds(time);
            Mask.gameObject.SetActive(false);
            yield return null;
        }
        public void PayFild()
        {
            Mask.gameObject.SetActive(false);
            ShowText(274);
        }
        void ShowText(int id)
        {
            Transform text = Instantiate(TextPrefab);
            text.SetParent(transform);
            // Scale is reset after parenting, since SetParent keeps the world transform and would
            // otherwise change the local scale.
            text.transform.localScale = Vector3.one;
            Game.C_Localization.BulitText(text.GetComponent<Text>(), id);
            // Each message removes itself after 2 seconds, so rapid calls leave several copies on
            // screen for a moment.
            Destroy(text.gameObject, 2f);
        }

        void UpDataHeroShop()
        {
            List<int> heroIds = new List<int>();
            heroIds.Add(0);
            heroIds.Add(1);
            heroIds.Add(8);
            for (int i = 0; i < heroIds.Count; i++)
            {
                if (Tools.TryHeroSaveid(heroIds[i]))
                {
                    Filish[i].gameObject.SetActive(true);
                    Btn_Buy[i].GetComponent<Image>().enabled = false;
                    Btn_Buy[i].Find("Pire").gameObject.SetActive(false);
                }
                else
                {
                    Filish[i].gameObject.SetActive(false);
                    Btn_Buy[i].GetComponent<Image>().enabled = true;
                    Btn_Buy[i].Find("Pire").gameObject.SetActive(true);
                }
            }
            // Sent on every refresh, including each OnEnable, not only after a purchase.
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.HeroShop, new KeyValuesUpdate("BuyHero", 0));
        }
    }
}
