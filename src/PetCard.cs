/*
 * Shows a pet card button that, when clicked, posts a pet-use message on the Player channel. It
 * also hides its Parent object when a UICard message reports that the matching pet was activated.
 * PetMode picks the forest (1) or talent-tree (2) message keys in both directions.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class PetCard : MonoBehaviour
    {
        // 宠物点击控制，1是森林宠物 2是天赋树宠物
        public int PetMode;
        public int Carp;

        public Button ClickBtn;

        public GameObject Parent;

        /// <summary>
        /// Kept so OnDestroy can remove the same delegate instance that Awake added.
        /// </summary>
        System.Action<KeyValuesUpdate> listener;

        private void Awake()
        {
            // The listener is added in Awake and removed when this card is destroyed.
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UICard, listener = p =>
            {
                // 若激活了一只宠物，关闭对应的宠物卡片
                if (p.Key == "UesPet" && PetMode == 1)
                {
                    // 若激活的宠物是当前卡片对应的宠物
                    if ((int)p.Values == Carp)
                    {
                        Parent.SetActive(false);
                    }
                }
                if (p.Key == "Talent_UesPet" && PetMode == 2)
                {
                    // 若激活的宠物是当前卡片对应的宠物
                    if ((int)p.Values == Carp)
                    {
                        Parent.SetActive(false);
                    }
                }
            });
        }

        private void OnDestroy()
        {
            Game.C_MsgEvent.RemoveMsgListener(Enum_EvenKey.UICard, listener);
        }

        void Start()
        {
            ClickBtn.onClick.AddListener(showPetCard);
        }

        void showPetCard()
        {
            // Only a card whose Carp is 1 sends anything; any other value makes the click do
            // nothing.
            if (Carp != 1)
            {
                return;
            }

            else
            {
                if (PetMode == 1)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.Player, new KeyValuesUpdate("UesPetCard", Carp));
                }
                else
                {
                    // Any PetMode other than 1, not just 2, takes the talent-tree key here.
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.Player, new KeyValuesUpdate("UesTalent_PetCard", Carp));
                }

            }
        }
    }
}
