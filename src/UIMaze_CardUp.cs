/*
 * A pop-up panel that previews a card operation and confirms it. Other code sends a CardUpShow
 * message whose key picks a preview, such as upgrade, remove, change, copy, a "Frist" change, a
 * rank-shop purchase or a plain view. The listener clears CardPanel, builds the preview cards,
 * stores the chosen card in cardData and sets mode. The OK handler later reads mode and cardData
 * to send the matching maze event or, in mode 6, to buy the card from saved gold. The two handlers
 * share state only through these two fields.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace WELRINOR
{
    /// <summary>
    /// UIMaze_CardUp
    /// </summary>
    public class UIMaze_CardUp : BaseUIForm
    {
        /// <summary>
        /// Container for the preview cards; every CardUpShow message first destroys its existing
        /// children so previews never pile up.
        /// </summary>
        public Transform CardPanel;

        /// <summary>
        /// Prefab with a CardItem component, used for cards and pets; TreaPrefab is used only for
        /// CardNormalShow entries whose CardId is 0.
        /// </summary>
        public Transform CardPrefab;
        public Transform TreaPrefab;

        /// <summary>
        /// Label of the confirm button; each key that shows Btn_OK loads its text from a
        /// localization id before the player can press it.
        /// </summary>
        public Text Btn_OK_Text;

        public Transform Btn_OK;
        /// <summary>
        /// Extra hint object, switched on or off only by the CardFristShow branch; other keys leave
        /// it as it was.
        /// </summary>
        public Transform TipShow;

        /// <summary>
        /// Card that the OK button acts on, written by each preview branch; in CardFristShow and
        /// CardRankShopShow it is a new object, not the desk entry.
        /// </summary>
        private CardData cardData;

        /// <summary>
        /// Action code for the OK button, 1 to 6, set by the preview branches; CardNormalShow does
        /// not change it but hides the button. At the default 0 no branch matches, so OK only sends
        /// FinishCardUp and closes.
        /// </summary>
        int mode;
        void Awake()
        {
            this.CurrentUIType.UIForms_Type = UIFormType.PopUp;
            this.CurrentUIType.UIForms_ShowMode = UIFormShowMode.ReverseChange;
            this.CurrentUIType.UIForm_LucencyType = UIFormLucenyType.HalfLucecy;
            // Localizes the static texts under this panel once, at creation time.
            Game.C_Localization.AllBulitText(this.gameObject);

            this.RigisterButtonObjectEvent("Btn_Closed", delegate (GameObject p) {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_UI.CloseUIForms("UIMaze_CardUp");
            });

            // Confirms the previewed action: sends the event for the current mode, then reports
            // FinishCardUp and closes this panel and UIMaze_CardUpDesk.
            this.RigisterButtonObjectEvent("Btn_OK", delegate (GameObject p) {
                Game.C_Audio.PlaySound("Btn_Click");
                if (mode == 1)
                {
                    // Each of modes 1 to 5 passes cardData under its own string key on the
                    // MazeEvenCall channel; mode 1 also sends CardUpFinish to the UI channel.
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("71", cardData));
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("CardUpFinish", 0));
                }
                else if (mode == 2)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("72", cardData));
                }
                else if (mode == 3)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("73", cardData));
                }
                else if (mode == 4)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("74", cardData));
                }
                else if (mode == 5)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("75", cardData));
                    Debug.Log(cardData.CardId + "  " + cardData.CardCfgId);
                }
                else if (mode == 6)
                {
                    // Price is recomputed at click time from the card config, e.g. Price 5 and
                    // Level 2 give 5 * 2 * 10 = 100 gold.
                    int need = Game.C_CfgData.DataCfg_Card[cardData.CardCfgId].Price * Game.C_CfgData.DataCfg_Card[cardData.CardCfgId].Level * 10;
                    // Gold is checked again here because the balance may have changed since the
                    // preview; on shortage the handler returns before FinishCardUp, so the panel
                    // stays open.
                    if(Game.C_PlayerData.Play.playSaveData.Gold_R < need)
                    {
                        return;
                    }
                    Game.C_Audio.PlaySound("Even_Gold");
                    // The card id goes into both unlock lists, then gold is deducted and the save
                    // is written before ShowGold_M refreshes the gold display.
                    Game.C_PlayerData.Play.playSaveData.UnLockRankCard.Add(cardData.CardCfgId);
                    Game.C_PlayerData.Play.playSaveData.UnLockCard.Add(cardData.CardCfgId);
                    Game.C_PlayerData.Play.playSaveData.Gold_R -= need;
                    Game.C_PlayerData.Play.SavePlayData();
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("ShowGold_M", 0));
                    Debug.Log(cardData.CardId + "  " + cardData.CardCfgId);
                }
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEven, new KeyValuesUpdate("FinishCardUp", 0));
                Game.C_UI.CloseUIForms("UIMaze_CardUp");
                Game.C_UI.CloseUIForms("UIMaze_CardUpDesk");

            });

            // Builds the preview for each CardUpShow message; p.Key picks the branch and p.Values
            // carries a CardData.
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.CardUpShow, delegate (KeyValuesUpdate p) {

                // Unity's Destroy takes effect at the end of the frame, so childCount holds steady
                // during the loop and each child is visited once.
                for (int i = 0; i < CardPanel.transform.childCount; i++)
                {
                    Destroy(CardPanel.transform.GetChild(i).gameObject);
                }

                if (p.Key == "CardUpShow")
                {
                    Btn_OK.gameObject.SetActive(true);
                    mode = 1;
                    Game.C_Localization.BulitText(Btn_OK_Text,300);
                    // The shown card is the desk entry found by the message's CardId, not the
                    // payload itself, so OK acts on the stored desk card.
                    cardData = Game.C_PlayerData.Desk.Dic_CardsDeskData[((CardData)p.Values).CardId];
                    Transform card = Instantiate(CardPrefab);
                    card.SetParent(CardPanel);
                    card.transform.localScale = new Vector3(2, 2, 2);
                    card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);

                    // Second card previews the result: its config id is the current one plus
                    // 20000, e.g. 1005 becomes 21005.
                    Transform card1 = Instantiate(CardPrefab);
                    
                    card1.SetParent(CardPanel);
                    card1.transform.localScale = new Vector3(2, 2, 2);
                    CardData data;
                    data = new CardData();
                    data.CardCfgId = cardData.CardCfgId+ 20000;
                    data.Frist = cardData.Frist;
                    // A positive Bless is shifted by the same 20000 offset; zero or negative
                    // values are copied unchanged.
                    if(cardData.Bless > 0)
                    {
                        data.Bless = cardData.Bless + 20000;
                    }
                    else
                    {
                        data.Bless = cardData.Bless;
                    }
                    card1.GetComponent<CardItem>().C_ShowCardItem(data, false, true, false, false);

                }
                // Remove preview shows only the current desk card; OK then sends the mode 2 event.
                if (p.Key == "CardRemoveShow")
                {
                    Btn_OK.gameObject.SetActive(true);
                    mode = 2;
                    Game.C_Localization.BulitText(Btn_OK_Text, 308);
                    cardData = Game.C_PlayerData.Desk.Dic_CardsDeskData[((CardData)p.Values).CardId];
                    Transform card = Instantiate(CardPrefab);
                    card.SetParent(CardPanel);
                    card.transform.localScale = new Vector3(2, 2, 2);
                    card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);
                }
                // View-only preview: OK is hidden and the payload is shown directly, with the
                // CardId sign choosing the kind of item.
                if (p.Key == "CardNormalShow")
                {
                    Btn_OK.gameObject.SetActive(false);
                    cardData = (CardData)p.Values;
                    int level = 0;
                    int index = 0;
                    // CardId 0 means the payload's CardCfgId is passed to C_ShowTreaItem on a
                    // TreaPrefab instance.
                    if (cardData.CardId == 0)
                    {
                        Transform go = Instantiate(TreaPrefab);
                        go.GetComponent<CardItem>().C_ShowTreaItem(cardData.CardCfgId);
                        go.transform.SetParent(CardPanel);
                        go.transform.localScale = new Vector3(2, 2, 2);
                    }
                    else if (cardData.CardId < 0)
                    {
                        Transform card = Instantiate(CardPrefab);
                        // A negative CardId packs two values: e.g. -30012 gives 30012 % 10000 = 12
                        // as index and 30012 / 10000 = 3 as level.
                        index = -cardData.CardId % 10000;
                        level = -cardData.CardId / 10000;
                        card.GetComponent<CardItem>().C_ShowPetItem(index, level);
                        card.SetParent(CardPanel);
                        card.transform.localScale = new Vector3(2, 2, 2);
                    }
                    else
                    {
                        
                        // Positive ids are shown as a normal card with the last display flag set
                        // and its tip shown.
                        Transform card = Instantiate(CardPrefab);
                        card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, true);
                        card.GetComponent<CardItem>().ShowTip();

                        card.SetParent(CardPanel);
                        card.transform.localScale = new Vector3(2, 2, 2);
                    }
                }
                // Change preview pairs the desk card with a copy that keeps only CardCfgId;
                // ChangeCardShow is added to that copy.
                if (p.Key == "CardChangeShow")
                {
                    Btn_OK.gameObject.SetActive(true);
                    mode = 3;
                    Game.C_Localization.BulitText(Btn_OK_Text, 318);
                    cardData = Game.C_PlayerData.Desk.Dic_CardsDeskData[((CardData)p.Values).CardId];
                    Transform card = Instantiate(CardPrefab);
                    card.SetParent(CardPanel);
                    card.transform.localScale = new Vector3(2, 2, 2);
                    card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);


                    Transform card1 = Instantiate(CardPrefab);
                    card1.SetParent(CardPanel);
                    card1.transform.localScale = new Vector3(2, 2, 2);
                    CardData data;
                    data = new CardData();
                    data.CardCfgId = cardData.CardCfgId;
                    card1.gameObject.AddComponent<ChangeCardShow>();
                    card1.GetComponent<CardItem>().C_ShowCardItem(data, false, false, false, false);

                }
                // Copy preview shows only the current desk card; OK sends the mode 4 event.
                if (p.Key == "CardCopyShow")
                {
                    Btn_OK.gameObject.SetActive(true);
                    mode = 4;
                    Game.C_Localization.BulitText(Btn_OK_Text, 317);
                    cardData = Game.C_PlayerData.Desk.Dic_CardsDeskData[((CardData)p.Values).CardId];
                    Transform card = Instantiate(CardPrefab);
                    card.SetParent(CardPanel);
                    card.transform.localScale = new Vector3(2, 2, 2);
                    card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);

                }
                // Compares the stored desk card with the requested "Frist" value carried by the
                // payload.
                if(p.Key == "CardFristShow")
                {
                    Btn_OK.gameObject.SetActive(true);
                    mode = 5;
                    CardData getdata = (CardData)p.Values;
                    CardData desk = Game.C_PlayerData.Desk.Dic_CardsDeskData[getdata.CardId];
                    // The button text id is 339 plus the payload's Frist, so each Frist value
                    // selects its own label.
                    Game.C_Localization.BulitText(Btn_OK_Text, 339 + getdata.Frist);
                    // TipShow appears only when the desk card already has a nonzero Frist.
                    if(desk.Frist == 0)
                    {
                        TipShow.gameObject.SetActive(false);
                    }
                    else
                    {
                        TipShow.gameObject.SetActive(true);
                    }
                    Transform card = Instantiate(CardPrefab);
                    card.SetParent(CardPanel);
                    card.transform.localScale = new Vector3(2, 2, 2);
                    card.GetComponent<CardItem>().C_ShowCardItem(desk, false, false, false, false);


                    Transform card1 = Instantiate(CardPrefab);
                    card1.SetParent(CardPanel);
                    card1.transform.localScale = new Vector3(2, 2, 2);
                    
                    // cardData becomes a fresh copy of the payload's four fields, so OK sends the
                    // requested values while the desk entry stays untouched.
                    cardData = new CardData();
                    cardData.CardCfgId = getdata.CardCfgId;
                    cardData.Frist = getdata.Frist;
                    cardData.CardId = getdata.CardId;
                    cardData.Bless = getdata.Bless;
                    card1.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);

                }
                // Rank-shop preview; OK stays hidden unless saved gold covers Price * Level * 10
                // for the card's config.
                if (p.Key == "CardRankShopShow")
                {
                    mode = 6;
                    cardData = new CardData();
                    cardData.CardCfgId = ((CardData)p.Values).CardCfgId;
                    int need = Game.C_CfgData.DataCfg_Card[cardData.CardCfgId].Price * Game.C_CfgData.DataCfg_Card[cardData.CardCfgId].Level * 10;

                    // Gold equal to the price is enough, since the comparison is >=.
                    if (Game.C_PlayerData.Play.playSaveData.Gold_R >= need)
                    {
                        Btn_OK.gameObject.SetActive(true);
                        Game.C_Localization.BulitText(Btn_OK_Text, 285);
                    }
                    else
                    {
                        Btn_OK.gameObject.SetActive(false);
                    }
                    Transform card = Instantiate(CardPrefab);
                    card.SetParent(CardPanel);
                    card.transform.localScale = new Vector3(2, 2, 2);
                    card.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);
                }
            });
        }

    }
}
