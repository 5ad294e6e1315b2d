/*
 * Shows the player's collection in a pop-up form with four tabs that share one Panel: the card
 * deck, the treasure deck, the base card and the pet. Each tab button plays a sound and calls its
 * Show method. That method empties Panel, resizes ScrollPanel and instantiates one prefab per
 * entry, each given a TouchCardShow bound to its CardItem's small card. OnEnable reopens the card
 * deck tab every time the form is shown, and Btn_Ok closes it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UICardDesk : BaseUIForm
    {
        public Transform CardPrefab;
        public Transform TreaPrefab;

        public Transform Panel;
        public Transform ScrollPanel;


        private void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.PopUp;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.ReverseChange;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(gameObject);

            RigisterButtonObjectEvent("Btn_Ok", P =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.CloseUIForms(nameof(UICardDesk));
            });
            RigisterButtonObjectEvent("Btn_CardDesk", P =>
            {
                Game.C_Audio.PlaySound("Btn_Tile");
                ShowCardDesk();
            });
            RigisterButtonObjectEvent("Btn_TreaDesk", P =>
            {
                Game.C_Audio.PlaySound("Btn_Tile");
                ShowTreaDesk();
            });
            RigisterButtonObjectEvent("Btn_PetDesk", P =>
            {
                Game.C_Audio.PlaySound("Btn_Tile");
                ShowPetDesk();
            });
            RigisterButtonObjectEvent("Btn_BaseDesk", P =>
            {
                Game.C_Audio.PlaySound("Btn_Tile");
                ShowBaseCardDesk();
            });
        }

        private void OnEnable()
        {
            ShowCardDesk();
        }




        /// <summary>
        /// Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        /// and every old child is reached, while the new items added below sit beside the old ones
        /// until then.
        /// </summary>
        private void ShowCardDesk()
        {
            for (var i = 0; i < Panel.transform.childCount; i++)
                Destroy(Panel.transform.GetChild(i).gameObject);
            // The bottom offset moves down 280 units for each full group of five beyond the first:
            // 3 cards give 0, 12 give 12/5-1 = 1 and so -280, and 17 give -560.
            int scrollH = Mathf.Max(Game.C_PlayerData.Desk.Dic_CardsDeskData.Count / 5-1, 0) *- 280;
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, scrollH);
            foreach (var C in Game.C_PlayerData.Desk.Dic_CardsDeskData)
            {
                var cardItem = Instantiate(CardPrefab);
                // SetParent keeps world scale by default, so localScale is set back to one on the
                // next line to size the item by Panel's own scale.
                cardItem.SetParent(Panel);
                cardItem.transform.localScale = Vector3.one;
                // TouchCardShow is added at runtime and handed the small-card reference of the
                // prefab's CardItem, so the prefab must carry a CardItem.
                cardItem.gameObject.AddComponent<TouchCardShow>().smallcard = cardItem.GetComponent<CardItem>().SmallCard;
                cardItem.GetComponent<CardItem>().C_ShowCardItem(C.Value);
            }
        }
        private void ShowTreaDesk()
        {
            for (var i = 0; i < Panel.transform.childCount; i++)
                Destroy(Panel.transform.GetChild(i).gameObject);
            // Uses the treasure count with the same five-per-group rule as the card deck.
            int scrollH = Mathf.Max(Game.C_PlayerData.Trea.Dic_TreasureDeskData.Count / 5-1, 0) * -280;
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, scrollH);
            foreach (var C in Game.C_PlayerData.Trea.Dic_TreasureDeskData)
            {
                var TrObject = Instantiate(TreaPrefab);
                TrObject.SetParent(Panel);
                TrObject.transform.localScale = Vector3.one;
                TrObject.gameObject.AddComponent<TouchCardShow>().smallcard = TrObject.GetComponent<CardItem>().SmallCard;
                // Each entry's key goes in as the first argument and its value as the third, with
                // both flags false.
                TrObject.GetComponent<CardItem>().C_ShowTreaItem(C.Key, false, C.Value, false);
            }
        }
        private void ShowBaseCardDesk()
        {
            for (var i = 0; i < Panel.transform.childCount; i++)
                Destroy(Panel.transform.GetChild(i).gameObject);
            // Sized from the card deck count although only one card is placed here.
            int scrollH = Mathf.Max(Game.C_PlayerData.Desk.Dic_CardsDeskData.Count / 5 - 1, 0) * -280;
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, scrollH);
            // The base card is built on the spot from the hero save's m_BaseCard config id, with
            // CardId fixed at 1, instead of being read from the deck dictionary.
            CardData BaseCard = new CardData();
            BaseCard.CardCfgId =  Game.C_PlayerData.Hero.heroSaveData.m_BaseCard;
            BaseCard.CardId = 1;
            var cardItem = Instantiate(CardPrefab);
            cardItem.SetParent(Panel);
            cardItem.transform.localScale = Vector3.one;
            cardItem.gameObject.AddComponent<TouchCardShow>().smallcard = cardItem.GetComponent<CardItem>().SmallCard;
            cardItem.GetComponent<CardItem>().C_ShowCardItem(BaseCard);
        }
        private void ShowPetDesk()
        {
            for (var i = 0; i < Panel.transform.childCount; i++)
                Destroy(Panel.transform.GetChild(i).gameObject);
            int scrollH = Mathf.Max(Game.C_PlayerData.Desk.Dic_CardsDeskData.Count / 5 - 1, 0) * -280;
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, scrollH);

            var petItem = Instantiate(CardPrefab);
            petItem.SetParent(Panel);
            petItem.transform.localScale = Vector3.one;
            petItem.gameObject.AddComponent<TouchCardShow>().smallcard = petItem.GetComponent<CardItem>().SmallCard;
            // The pet goes through the same card prefab, drawn from the pet id and level stored in
            // the hero save.
            petItem.GetComponent<CardItem>().C_ShowPetItem(Game.C_PlayerData.Hero.heroSaveData.m_PetId, Game.C_PlayerData.Hero.heroSaveData.m_PetLevel);

        }

    }
}
