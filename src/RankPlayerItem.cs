/*
 * Fills one ranking row from a PlayerRankData record: the rank, name, score, nation and hero
 * icons, a level label, a treasure count capped at 30 (42 treasures show "30"), the deck size, and
 * whether Fight stays visible. A Fight click sends the rank, which it reads back from the Rank
 * label, so C_ShowRankPlayerItem must run before any click.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class RankPlayerItem : BaseUIItem
    {
        public string uid;
        public Text Rank;
        public Text Score;          //财富值
        public Image Nation;        //国家
        public Image HeroId;        //头像
        public Text Name;           //昵称
        public Text Cards;          //卡牌
        public Text Treasure;       //装备
        public Button Fight;        //挑战

        public Text Level;

        /// <summary>
        /// Copy of rankData.wincount, the same value that picks the Hero_ icon. It is used only for
        /// the DataCfg_Hero check.
        /// </summary>
        private int heroId;

        private void Awake()
        {
            Game.C_Localization.AllBulitText(this.gameObject);
        }
        void Start()
        {
            Fight.GetComponent<Button>().onClick.AddListener(FightRank);
        }
        /// <summary>
        /// 初始化item
        /// </summary>
        /// <param name="rankData">item数据</param>
        /// <param name="rank">排名信息</param>
        /// <param name="ShowMy">是否展示自己的</param>
        /// <param name="fight">是否可以挑战</param>
        public void C_ShowRankPlayerItem(PlayerRankData rankData,int rank,bool ShowMy,bool fight)
        {

            heroId = rankData.wincount;
            //展示自己的item
            if (ShowMy)
            {
                // The player's own row is tinted blue and never offers Fight. Nothing in this
                // method shows the button again.
                GetComponent<Image>().color = Color.blue;
                Fight.gameObject.SetActive(false);

            }

            //挑战未开启或不存在
            if (!fight || !Game.C_CfgData.DataCfg_Hero.ContainsKey(heroId))
            {
                Fight.gameObject.SetActive(false);
            }


            //排名
            Game.C_Localization.BulitText(Rank, 0, null, rank.ToString());
            //名字
            Game.C_Localization.BulitText(Name, 0, null, rankData.uname);
            //财富值
            Game.C_Localization.BulitText(Score, 0, null,rankData.score.ToString());

            //国家
            if(Resources.Load<GameObject>("IconSprite/Nation_"+ rankData.nation) != null)
            {
                // When the Resources prefab is missing, the Image keeps its current sprite. The
                // same applies to the hero icon below.
                Nation.sprite= Resources.Load<GameObject>("IconSprite/Nation_" + rankData.nation).GetComponent<SpriteRenderer>().sprite;
            }

            //头像
            if (Resources.Load<GameObject>("IconSprite/Hero_" + rankData.wincount) != null)
            {
                HeroId.sprite = Resources.Load<GameObject>("IconSprite/Hero_" + rankData.wincount).GetComponent<SpriteRenderer>().sprite;
            }
            //等级
            Game.C_Localization.BulitText(Level, 148, null);
            // Needs cards to have at least two entries. A value of 0 uses key 149, values up to 7
            // (negatives included) use key 150 with the value, and values above 7 use key 159 with
            // the value minus 7, so 10 shows "3".
            if(rankData.cards[1] == 0)
            {
                Game.C_Localization.BulitText(Level, 149, null);
            }
            else if(rankData.cards[1] <= 7)
            {
                Game.C_Localization.BulitText(Level, 150, null,rankData.cards[1].ToString());
            }
            else
            {
                Game.C_Localization.BulitText(Level, 159, null, (rankData.cards[1]-7).ToString() );
            }

            //装备
            Game.C_Localization.BulitText(Treasure, 0, null, Mathf.Min(30,rankData.treasure.Length).ToString());
            //卡组
            Dictionary<int, CardData> deck = new Dictionary<int, CardData>();
            // An empty custom string leaves the deck empty, so Cards shows "0". Otherwise the
            // Cards label shows the number of entries in the JSON.
            if (rankData.custom != "")
            {

                deck = JsonConvert.DeserializeObject<Dictionary<int, CardData>>(rankData.custom);
            }
            Game.C_Localization.BulitText(Cards, 0, null, deck.Count.ToString());
        }

        public void FightRank()
        {
            Game.C_Audio.PlaySound("Btn_Start");
            // int.Parse depends on Rank still holding the digits written from rank.ToString().
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.Rank,new KeyValuesUpdate("Fight",int.Parse(Rank.text)));
        }
    }
}
