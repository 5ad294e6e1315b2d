using UnityEngine;
using UnityEngine.EventSystems;

namespace WELRINOR
{
    /// <summary>
    /// A tap on a card item opens it large in UIMaze_CardUp, to look at only.
    /// </summary>
    public class TouchCardShow : MonoBehaviour, IPointerClickHandler
    {
        public Transform smallcard;

        public void OnPointerClick(PointerEventData eventData)
        {
            Game.C_UI.ShowUIForms("UIMaze_CardUp");
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.CardUpShow, new KeyValuesUpdate("CardNormalShow", GetComponent<CardItem>().Data));
        }
    }
}
