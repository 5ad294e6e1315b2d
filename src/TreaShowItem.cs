/*
 * Shows one treasure icon that reacts to TreaShow broadcasts. A key equal to Carp times id replays
 * a pop animation and can set the counter, and "TreaClose" with its id destroys the icon after 1
 * s. C_ShowTreaItem must run first, because both the key and the icon depend on what it stores.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class TreaShowItem : BaseUIItem
    {
        public Image CardImgae;
        public Text Num;

        private int _id;
        private int _carp;

        void Awake()
        {
            // Listener is added in Awake and removed on TreaClose, a destroying animation, or when
            // the icon is destroyed any other way.
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.TreaShow, msg);
        }

        private void OnDestroy()
        {
            Game.C_MsgEvent.RemoveMsgListener(Enum_EvenKey.TreaShow, msg);
        }

        private void msg(KeyValuesUpdate p)
        {
            //动画
            if(p.Key == (_carp * _id).ToString())
            {
                // The key is the product, so id 5 with Carp 3 answers to "15". Values must be a
                // string here.
                ShowAnim();
                if(Num)
                Num.text = (string)p.Values;
            }

            //关闭自己
            if(p.Key == "TreaClose" && _id == (int)p.Values)
            {
                // The int cast runs only when Key is "TreaClose", because && stops early.
                Game.C_MsgEvent.RemoveMsgListener(Enum_EvenKey.TreaShow, msg);
                Destroy(gameObject,1f);
            }
        }

        public void C_ShowTreaItem(int id,int type,int Carp)
        {
            _id = id;
            _carp = Carp;
            int icon = Game.C_CfgData.DataCfg_Treasure[id].Icon;
            CardImgae.sprite = Resources.Load<GameObject>("IconSprite/Treasure_"+icon).GetComponent<SpriteRenderer>().sprite;

            // Type 3 shows a counter starting at "0". Types 1 and 4 pop once and are destroyed
            // after 2 s. Other types stay, with the counter hidden.
            if (type == 3)
            {
                Num.gameObject.SetActive(true);
                Num.text = "0";
            }
            else
            {
                Num.gameObject.SetActive(false);
            }

            if(type == 1 || type == 4)
            {
                ShowAnim(true);
            }
        }




        void ShowAnim(bool destroy = false)
        {
            // Resetting the scale first makes ScaleFrom run from 1.5 to 1 even if a previous pop
            // is still running.
            GetComponent<Transform>().localScale = Vector3.one;
            iTween.ScaleFrom(this.gameObject, new Vector3(1.5f,1.5f,1.5f), 1f);
            if (destroy)
            {
                Destroy(this.gameObject, 2f);
                Game.C_MsgEvent.RemoveMsgListener(Enum_EvenKey.TreaShow, msg);
            }
        }



    }
}
