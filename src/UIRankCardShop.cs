/*
 * Lists the cards from setting 20004 that the player has not unlocked, each with its computed
 * price and a TouchCardRankShop component, and shows the Gold_R balance. Both the list and the
 * gold are rebuilt on every enable. They are also rebuilt whenever a UI message with key
 * ShowGold_M arrives, so changes made elsewhere appear while the form is open.
 */
using Google;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UIRankCardShop : BaseUIForm
    {
        public Transform CardPrefab;
        public Transform CardPanel;
        public Transform ScrollPanel;
        public Text GoldVal;
        void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.Fixed;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(this.gameObject);
            RigisterButtonObjectEvent("Btn_Ok", p => {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_UI.CloseUIForms("UIRankCardShop");
            });
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, p => {
                if (p.Key == "ShowGold_M") {
                    showCards();
                    showGold();
                }
            });
        }
        void OnEnable()
        {
            showCards();
            showGold();
        }
        int showCardSetId = 20004;
        void showCards() {
            // Destroy is deferred to the end of the frame, so childCount does not shrink while
            // this loop walks the children.
            for (int i = 0; i < CardPanel.transform.childCount; i++) {
                Destroy(CardPanel.transform.GetChild(i).gameObject);
            }
            // The scroll area grows by 280 for each full row of five beyond the first, counting
            // every configured card including unlocked ones. For example, 12 ids give 12/5 = 2,
            // minus 1, so an offset of -280, while up to 9 ids give 0.
            int addOff = Mathf.Max(Game.C_CfgData.DataCfg_Setting[showCardSetId].ValArray.Length/5 - 1, 0)*-280;
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, addOff);
            foreach (var item in Game.C_CfgData.DataCfg_Setting[showCardSetId].ValArray)
            {
                CardData cardData = new CardData();
                cardData.CardId = 1;
                cardData.CardCfgId = item;
                var cardId = cardData.CardCfgId;
                Debug.Log(cardId);
                if (!Game.C_PlayerData.Play.playSaveData.UnLockCard.Contains(cardId))
                {
                    Debug.Log(cardId);
                    Transform Obj_Card = Instantiate(CardPrefab);
                    Obj_Card.SetParent(CardPanel);
                    Obj_Card.transform.localScale = Vector3.one;
                    // Price is the configured price times the level times 10, so price 5 at level
                    // 3 gives 150.
                    var price = Game.C_CfgData.DataCfg_Card[cardId].Price * Game.C_CfgData.DataCfg_Card[cardId].Level*10;
                    Debug.Log(price);
                    Obj_Card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false, price);
           
                    Obj_Card.gameObject.AddComponent<TouchCardRankShop>().smallcard = Obj_Card.GetComponent<CardItem>().SmallCard;

                }
            }
           
        }
        void showGold() {
            GoldVal.text = Game.C_PlayerData.Play.playSaveData.Gold_R.ToString();
        }
    }
}
