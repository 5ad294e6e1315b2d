using UnityEngine;
using UnityEngine.EventSystems;

namespace WELRINOR
{
    /// <summary>
    /// A tap on a card of the rank card shop offers it for Gold_R in UIMaze_CardUp.
    /// </summary>
    public class TouchCardRankShop : MonoBehaviour, IPointerClickHandler
    {
        public Transform smallcard;

        public void OnPointerClick(PointerEventData eventData)
        {
            Game.C_UI.ShowUIForms("UIMaze_CardUp");
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.CardUpShow, new KeyValuesUpdate("CardRankShopShow", GetComponent<CardItem>().Data));
        }
    }
}
