using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    /// <summary>
    /// A card, treasure or pet shown as a card: name, icon, a number (price, count or level) and its markers.
    /// Data is what it shows, in the form UIMaze_CardUp reads: CardId 0 for a treasure and
    /// -(level * 10000 + pet id) for a pet.
    /// </summary>
    public class CardItem : BaseUIItem
    {
        public Text Name;
        public Image CardImgae;
        public Text Num;
        public Transform SmallCard;
        public Transform Lock;
        public Transform UpShow;
        public Transform Tip;

        public CardData Data { get; private set; }

        public void C_ShowCardItem(CardData cardData, bool smallCard = false, bool upShow = false, bool lockShow = false, bool tipShow = false, int price = 0)
        {
            Data = cardData;
            Cfg_Card cfg = Game.C_CfgData.DataCfg_Card[cardData.CardCfgId];
            Show(cfg.Name, "Card_" + cfg.Icon, smallCard, lockShow, price > 0 ? price.ToString() : "");
            UpShow.gameObject.SetActive(upShow);
            Tip.gameObject.SetActive(tipShow);
        }

        public void C_ShowTreaItem(int treaId, bool smallCard = false, int count = 1, bool lockShow = false)
        {
            Data = new CardData { CardCfgId = treaId };
            Cfg_Treasure cfg = Game.C_CfgData.DataCfg_Treasure[treaId];
            Show(cfg.Name, "Treasure_" + cfg.Icon, smallCard, lockShow, count > 1 ? "X" + count : "");
        }

        public void C_ShowPetItem(int petId, int level)
        {
            Data = new CardData { CardId = -(level * 10000 + petId) };
            Show(Game.C_CfgData.DataCfg_Pets[petId].Name, "Pet_" + petId, false, false, "Lv" + level);
        }

        public void ShowTip()
        {
            Tip.gameObject.SetActive(true);
        }

        void Show(int nameId, string icon, bool smallCard, bool lockShow, string num)
        {
            Game.C_Localization.BulitText(Name, nameId);
            CardImgae.sprite = Resources.Load<GameObject>("IconSprite/" + icon).GetComponent<SpriteRenderer>().sprite;
            Num.text = num;
            SmallCard.gameObject.SetActive(smallCard);
            Lock.gameObject.SetActive(lockShow);
        }
    }
}
