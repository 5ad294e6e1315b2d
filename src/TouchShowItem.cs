/*
 * Shows the "UITouchNotile" form while the pointer hovers over this object, sends IdText in a
 * TouchNotile message, and closes the form on exit or on destroy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace WELRINOR
{
    public class TouchShowItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public int[] IdText;
        bool open;

        public void OnPointerEnter(PointerEventData eventData)
        {
            Game.C_UI.ShowUIForms("UITouchNotile");
            open = true;
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.TouchNotile, new KeyValuesUpdate("TouchNotileShow", IdText));
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Game.C_UI.CloseUIForms("UITouchNotile");
            open = false;
        }

        void OnDestroy()
        {
            //游戏物体如果销毁的时候，TIP界面还打开的话先关闭
            if (open && !Game.C_TempData.Battle.GameEnd && Game.C_Scene.SceneId == (int)SceneEnum.Battle)
            {
                Game.C_UI.CloseUIForms("UITouchNotile");
            }
        }
    }
}
