/*
 * Drives the main maze screen's overlay: counters for gold, HP, four battle attributes, the
 * player's name and nation, and the pet and maze-skill cooldown bars, plus short-lived reward
 * effects. Awake wires the buttons and subscribes to the Achieve, UI and MazeEven messages, and
 * OnEnable fills every counter from the player's save data. Most UI messages either refresh one
 * counter at once or add a Showdata entry to showQueue. Update then plays one queued effect every
 * 0.3 seconds, always taking the newest entry first. Gold and attribute effects refresh their
 * counters 1.2 seconds into the effect through the waitUpData coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
namespace WELRINOR
{
    /// <summary>
    /// Every display reads straight from Game.C_PlayerData, Game.C_SetData and Game.C_CfgData, so
    /// any refresh method can be called again at any time and simply redraws from the current save
    /// state.
    /// </summary>
    public class UIMaze_UI : BaseUIForm
    {
        /// <summary>
        /// The icon beside the gold counter; GoldUpData swaps its sprite between Att[4] and Att[5]
        /// depending on which gold is being shown.
        /// </summary>
        public Image Gold;
        public Text GoldVal;
        public Text HPVal;
        public Text HeroName;
        public Image Nation;
        public Text PetReady;
        public Slider PetCoolDown;
        public Transform MzSkReady;
        public Transform MzTalentReady;
        public Slider MzSkCoolDown;
        /// <summary>
        /// Indexed directly by the hero's maze skill id, so it needs an entry for every id in use,
        /// including index 0 if that id can occur.
        /// </summary>
        public Sprite[] MzSk;
        public Text MzSkName;
        public Transform Btn_MzSk;
        public Text Att_1_Val;
        public Text Att_2_Val;
        public Text Att_3_Val;
        public Text Att_4_Val;
        /// <summary>
        /// Set by the MzSkillOpen and MzSkillColsed messages; while false, the skill button does
        /// nothing and its ready marker stays hidden.
        /// </summary>
        bool MzSkillOpen = true;
        /// <summary>
        /// Countdown to the next queued effect; it only decreases while showQueue has entries, so
        /// it keeps its 0.3 reset while the queue is empty.
        /// </summary>
        float showtime = 0.3f;
        /// <summary>
        /// Pending effects; Update reads and removes from the end, so when several are queued the
        /// most recently added one plays first.
        /// </summary>
        List<Showdata> showQueue = new List<Showdata>();
        public Transform Card;
        public Transform CardAward;
        public Transform TreaAward;
        public Transform CardRemove;
        public Transform AchievePrefab;
        public Transform TextPrefab;
        public Transform AwardGold_R;
        public Transform AwardGold;
        public Transform AwardAtt;
        /// <summary>
        /// Indices 0 to 3 are the attribute effect icons used by AttShow, and 4 and 5 are the two
        /// gold icons used by GoldUpData.
        /// </summary>
        public Sprite[] Att;

        void Awake()
        {
            // These three settings are read by BaseUIForm and the UI manager to decide how this
            // form is stacked and shown.
            CurrentUIType.UIForms_Type = UIFormType.Fixed;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            // Localizes the built-in texts under this object once, before any of the counters are
            // filled in.
            Game.C_Localization.AllBulitText(gameObject);
            //返回按钮
            RigisterButtonObjectEvent("btn_Return", p =>
            {
                Game.C_Audio.PlaySound("Btn_Back");
                    Game.C_Scene.LoadScene(SceneEnum.Logon);
            });
            //名字按钮
            RigisterButtonObjectEvent("btn_Name", p =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UISetName");
            });
            //卡牌桌
            RigisterButtonObjectEvent("btn_Desk", p =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UICardDesk");
            });
            //天赋
            RigisterButtonObjectEvent("btn_MazeTalent", p =>
            {
                // The talent screen opens only in the maze scene, the same scene in which TalentUpData
                // shows its ready marker.
                if (Game.C_Scene.SceneId != (int)SceneEnum.Maze) return;
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UIMaze_Talent");
            });
            //显示技能
            RigisterButtonObjectEvent("btn_MazeSkShow", p =>
            {
                if (!MzSkillOpen) return;
                // The skill is usable only when its counter has reached the hero's configured
                // cooldown, the skill is open, and the maze scene is active. MzSkUPData shows the ready
                // marker under the same rule.
                if (Game.C_PlayerData.Hero.heroSaveData.m_MzSkill_CoolDown < Game.C_CfgData.DataCfg_Hero[Game.C_PlayerData.Hero.heroSaveData.m_HeroId].MzSkillCoolDown) return;

                if (Game.C_Scene.SceneId != (int)SceneEnum.Maze) return;
                Game.C_Audio.PlaySound("Btn_Click");
                int skId = Game.C_PlayerData.Hero.heroSaveData.m_MzSkill_Id;
                // Ids 1, 3 and 4 open the same card-upgrade screen and differ only in the upgrade
                // type sent with the UI message; any other id opens nothing but still resets the
                // cooldown below.
                switch (skId)
                {
                    case 1://弱点回响
                        Game.C_UI.ShowUIForms("UIMaze_CardUpDesk");
                        Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate(((int)Enum_CardUpType.PowerPoint).ToString(), 0));
                        break;
                    case 2://迷宫订单
                        Game.C_UI.ShowUIForms("UISeletCards");
                        // The key "97" and value 4 are passed on unchanged to whatever listens on
                        // MazeEvenCall.
                        Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("97", 4));
                        break;
                    case 3://防御突破
                        Game.C_UI.ShowUIForms("UIMaze_CardUpDesk");
                        Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate(((int)Enum_CardUpType.Indomitable).ToString(), 0));
                        break;
                    case 4://新品转职
                        Game.C_UI.ShowUIForms("UIMaze_CardUpDesk");
                        Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate(((int)Enum_CardUpType.Rebirth).ToString(), 0));
                        break;

                }
                // Using the skill empties its counter, and the refresh that follows hides the
                // ready marker and fills the cooldown slider back to 1.
                Game.C_PlayerData.Hero.heroSaveData.m_MzSkill_CoolDown = 0;
                MzSkUPData();
            });
            //成就
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.Achieve, p =>
             {
                 // The message value is expected to be a boxed int holding the achievement id.
                 int AchieveId = (int)p.Values;
                 // Each achievement gets its own popup instance under this form, so several can be
                 // on screen together.
                 Transform item = Instantiate<Transform>(AchievePrefab);
                 item.SetParent(transform);
                item.localScale = new Vector3(1, 1, 1);
                item.GetComponent<AchieveShowItem>().C_ShowAchieveItem(AchieveId);
             });
            //更新事件
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, p =>
             {
                 //金币
                 if (p.Key == "GoldUpData")
                 {
                     Game.C_Audio.PlaySound("Even_Gold");
                     // A value of zero or less refreshes the counter at once without an effect. A
                     // positive value queues a type 8 effect, and the counter then changes only
                     // when that effect's coroutine runs.
                     if ((int)p.Values <= 0)
                     {
                         GoldUpData();
                     }
                     else
                     {
                         Showdata showdata = new Showdata();
                         showdata.type = 8;
                         showQueue.Add(showdata);
                     }
                 }
                 //返回卡牌金币
                 if (p.Key == "Gold_R_UpData")
                 {
                     Game.C_Audio.PlaySound("Even_Gold");
                     // Same rule as GoldUpData, but the queued type 9 effect uses the
                     // returned-gold prefab.
                     if ((int)p.Values <= 0)
                     {
                         GoldUpData();
                     }
                     else
                     {
                         Showdata showdata = new Showdata();
                         showdata.type = 9;
                         showQueue.Add(showdata);
                     }
                 }
                 //名字
                 if (p.Key == "NameUpData")
                 {
                     HeroNameUpData();
                 }
                 //Hp
                 if (p.Key == "HpUpData")
                 {
                     Game.C_Audio.PlaySound("Even_Hp");
                     HpUpData();
                 }
                 //属性提升
                 if (p.Key == "AttUpData")
                 {
                     Game.C_Audio.PlaySound("Even_AttUp");
                     // Values 1 to 4 pick one of four attribute effects; 0 or anything above 4
                     // just refreshes the numbers at once.
                     if ((int)p.Values == 0 || (int)p.Values > 4)
                     {
                         AttUpData();
                     }else
                     {
                         Showdata showdata = new Showdata();
                         // For example a value of 3 becomes type 12, which Update turns into
                         // AttShow(2) and so the Att[2] icon.
                         switch ((int)p.Values)
                         {
                             case 1:
                                 showdata.type = 10;
                                 break;
                             case 2:
                                 showdata.type = 11;
                                 break;
                             case 3:
                                 showdata.type = 12;
                                 break;
                             case 4:
                                 showdata.type = 13;
                                 break;
                         }
                         showQueue.Add(showdata);
                     }
                 }
                 //宠物
                 if (p.Key == "PetUpData")
                 {
                     PetUpData();
                 }
                 //迷宫技能
                 if (p.Key == "MzSkUpData")
                 {
                     MzSkUPData();
                 }
                 //天赋点
                 if (p.Key == "Talent_Point_UpData")
                 {
                     TalentUpData();
                 }
                 //宠物卡获得动画
                 if (p.Key == "PetUpShow")
                 {
                     Showdata showdata = new Showdata();
                     // For this key only the type reaches Update; PetUpShow reads the pet id and
                     // level from save data and does not use the stored card.
                     showdata.data = (CardData)p.Values;
                     showdata.type = 7;
                     showQueue.Add(showdata);
                 }
                 //卡牌获得动画
                 if (p.Key == "CardAward")
                 {
                     Showdata showdata = new Showdata();
                     showdata.data = (CardData)p.Values;
                     showdata.type = 1;
                     showQueue.Add(showdata);
                 }
                 //卡牌赐福 2个卡片
                 if (p.Key == "CardBlessShow")
                 {
                     // The bless animation is not queued: it starts at once, even while other
                     // queued effects are still playing.
                     CardBlessShow((CardData)p.Values);
                 }
                 //卡牌移除
                 if (p.Key == "CardRemove")
                 {
                     Showdata showdata = new Showdata();
                     showdata.data = (CardData)p.Values;
                     showdata.type = 2;
                     showQueue.Add(showdata);
                 }
                 //获得强力卡
                 if (p.Key == "CardFrist")
                 {
                     Showdata showdata = new Showdata();
                     showdata.data = (CardData)p.Values;
                     showdata.type = 3;
                     showQueue.Add(showdata);
                 }
                 //卡牌变化（恢复
                 if (p.Key == "CardChange")
                 {
                     Showdata showdata = new Showdata();
                     showdata.data = (CardData)p.Values;
                     showdata.type = 4;
                     showQueue.Add(showdata);
                 }
                 //文字显示
                 if (p.Key == "ShowText")
                 {
                     Showdata showdata = new Showdata();
                     showdata.data = new CardData();
                     // Here CardData only carries an int; CardCfgId holds a localization text id,
                     // which TextShow passes to BulitText.
                     showdata.data.CardCfgId = (int)p.Values;
                     showdata.type = 5;
                     showQueue.Add(showdata);
                 }
                 //珍宝获得展示
                 if (p.Key == "TreaAward")
                 {
                     Showdata showdata = new Showdata();
                     showdata.data = new CardData();
                     // As with ShowText, CardCfgId carries an int, here the treasure config id
                     // that TreaShow looks up.
                     showdata.data.CardCfgId = (int)p.Values;
                     showdata.type = 6;
                     showQueue.Add(showdata);
                 }
             });
            //检测主界面迷宫技能
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.MazeEven, p =>
             {
                 if (p.Key == "MzSkillOpen")
                 {
                     // Opening or closing the skill refreshes the button at once, since the ready
                     // marker depends on MzSkillOpen.
                     MzSkillOpen = true;
                     MzSkUPData();
                 }
                 if (p.Key == "MzSkillColsed")
                 {
                     MzSkillOpen = false;
                     MzSkUPData();
                 }
             });

        }

        /// <summary>
        /// Runs every time the form becomes active, so the counters catch up with any changes made
        /// while it was hidden.
        /// </summary>
        void OnEnable()
        {
            //属性刷新
            AttUpData();
            //金币刷新
            GoldUpData();
            //角色Hp
            HpUpData();
            //Hero信息
            HeroNameUpData();
            //宠物信息
            PetUpData();
            //魔法技能
            MzSkUPData();
            //天赋
            TalentUpData();

            

        }

        //展示计时
        void Update()
        {
            // With nothing queued the timer is left as it is, so the first effect after an idle
            // period waits a full 0.3 seconds.
            if (showQueue.Count == 0)
            {
                return;
            }
            // Frame time is subtracted until the timer runs out; a queue of five entries therefore
            // takes about 1.5 seconds to drain.
            showtime -= Time.deltaTime;
            if (showtime > 0)
            {
                return;
            }
            showtime = 0.3f;//0.3秒获得状态
            // Takes the last entry; its removal is left to the end of this method, after the
            // effect has been started.
            Showdata showdata = showQueue[showQueue.Count - 1];
            switch (showdata.type)
            {
                case 1://卡牌获得
                    Game.C_Audio.PlaySound("Even_Cardget");
                    CardAwardShow(showdata.data);
                    break;
                case 2://卡牌销毁
                    CardRemoveShow(showdata.data);
                    break;
                case 3://装备卡
                    CardFristShow(showdata.data);
                    break;
                case 4://卡牌转换
                    CardChangeShow(showdata.data);
                    break;
                case 5://卡牌事件文字
                    TextShow(showdata.data);
                    break;
                case 6://珍宝获得
                    Game.C_Audio.PlaySound("Even_Cardget");
                    TreaShow(showdata.data);
                    break;
                case 7://宠物卡动画
                    PetUpShow();
                    break;
                case 8://金币获得
                    GoldShow();
                    break;
                case 9://返回卡牌金币
                    Gold_R_Show();
                    break;
                case 10://属性色1增加
                    AttShow(0);
                    break;
                case 11://属性色2增加
                    AttShow(1);
                    break;
                case 12://属性色3增加
                    AttShow(2);
                    break;
                case 13://属性色4增加
                    AttShow(3);
                    break;
            }
            // Exactly one entry is removed per 0.3-second tick, whatever its type, including types
            // with no case above.
            showQueue.RemoveAt(showQueue.Count - 1);
        }

        //金币刷新
        void GoldUpData()
        {

            // On map 4 of the maze scene the counter shows the returned-card gold Gold_R with the Att[4]
            // icon; everywhere else it shows hero gold with Att[5]. Att must therefore hold at
            // least 6 sprites: 0 to 3 for attributes, 4 and 5 for gold.
            if (Game.C_Scene.SceneId == (int)SceneEnum.Maze && Game.C_PlayerData.Maze.mazeMapData.MapId == 4)
            {
                    //返回金币
                    Gold.sprite = Att[4];
                    GoldVal.text = Game.C_PlayerData.Play.playSaveData.Gold_R.ToString();
            }
            else
            {
                //常规金币
                    Gold.sprite = Att[5];
                    GoldVal.text = Game.C_PlayerData.Hero.heroSaveData.m_HeroGold.ToString();
            }
        }
        //属性刷新
        void AttUpData()
        {
            // Each text shows one value of m_HeroBatleAtt, which is read with the enum keys
            // Attack, Defend, Power and Defence_Magic.
            Att_1_Val.text = Game.C_PlayerData.Hero.heroSaveData.m_HeroBatleAtt[Enum_HeroBattleAtt.Attack].ToString();
            Att_2_Val.text = Game.C_PlayerData.Hero.heroSaveData.m_HeroBatleAtt[Enum_HeroBattleAtt.Defend].ToString();
            Att_3_Val.text = Game.C_PlayerData.Hero.heroSaveData.m_HeroBatleAtt[Enum_HeroBattleAtt.Power].ToString();
            Att_4_Val.text = Game.C_PlayerData.Hero.heroSaveData.m_HeroBatleAtt[Enum_HeroBattleAtt.Defence_Magic].ToString();
        }
        //Hp刷新
        void HpUpData()
        {
            // Shown as current over maximum, for example 35/50.
            HPVal.text = Game.C_PlayerData.Hero.heroSaveData.m_HeroHp.ToString() + "/" + Game.C_PlayerData.Hero.heroSaveData.m_HeroHpMax.ToString();
        }
        //宠物信息刷新
        void PetUpData()
        {
            int petId = Game.C_PlayerData.Hero.heroSaveData.m_PetId;
            // The required wait is the pet's configured cooldown plus the hero's PetCoolDown maze
            // attribute, so a bonus of 2 on a base of 6 means the counter must reach 8.
            int CoolTime = Game.C_CfgData.DataCfg_Pets[petId].CoolDown + Game.C_PlayerData.Hero.heroSaveData.m_HeroMazeAtt[Enum_HeroMazeAtt.PetCoolDown];
            int PetCoolDownVal = Game.C_PlayerData.Hero.heroSaveData.m_PetCoolDown;
            // The counter may run past the requirement; any value at or above it counts as ready.
            if (PetCoolDownVal >= CoolTime)
            {
                PetReady.gameObject.SetActive(true);
            }
            else
            {
                PetReady.gameObject.SetActive(false);
            }
            // The slider shows what is left rather than progress: with a requirement of 8 and a
            // counter of 2 it reads 6/8 = 0.75, and it clamps to 0 once the counter reaches 8 or
            // more.
            PetCoolDown.value = Mathf.Max(CoolTime - PetCoolDownVal, 0) / (CoolTime * 1.0f);
        }

        //魔法技能
        void MzSkUPData()
        {
            int skId = Game.C_PlayerData.Hero.heroSaveData.m_MzSkill_Id;
            // Unlike the pet, the skill's required wait comes only from the hero config, with no
            // bonus added.
            int CoolTime = Game.C_CfgData.DataCfg_Hero[Game.C_PlayerData.Hero.heroSaveData.m_HeroId].MzSkillCoolDown;
            int CoolVal = Game.C_PlayerData.Hero.heroSaveData.m_MzSkill_CoolDown;
            if (CoolVal >= CoolTime && Game.C_Scene.SceneId == (int)SceneEnum.Maze && MzSkillOpen)
            {
                MzSkReady.gameObject.SetActive(true);
                // The TouchShowItem component on the button is disabled while the skill is ready
                // and enabled otherwise.
                Btn_MzSk.GetComponent<TouchShowItem>().enabled = false;
            }
            else
            {
                MzSkReady.gameObject.SetActive(false);
                Btn_MzSk.GetComponent<TouchShowItem>().enabled = true;
            }
            // The icon and name follow the current skill id even when the skill is not ready, so a
            // changed id shows up on the next refresh.
            Btn_MzSk.GetComponent<Image>().sprite = MzSk[skId];
            // The name's text id is offset from 280 by the skill id, so skill 3 uses text 283.
            Game.C_Localization.BulitText(MzSkName, 280 + skId);
            // Same remaining-time fraction as the pet slider: a cooldown of 4 with the counter at
            // 1 gives 0.75.
            MzSkCoolDown.value = Mathf.Max(CoolTime - CoolVal, 0) / (CoolTime * 1.0f);
        }
        //天赋更新
        void TalentUpData()
        {
            // The marker needs at least one unspent talent point and the maze scene; in any other
            // scene it stays hidden even when points remain.
            if (Game.C_PlayerData.Hero.heroSaveData.m_HeroTalent_Point > 0 && Game.C_Scene.SceneId == (int)SceneEnum.Maze)
            {
                MzTalentReady.gameObject.SetActive(true);
            }
            else
            {
                MzTalentReady.gameObject.SetActive(false);
            }
        }
        //设置名字
        void HeroNameUpData()
        {
            string playerName = Game.C_SetData.PLayerName;
            // With no name set, text 430 is shown; otherwise text 0 is built with the name passed
            // as its argument.
            if (playerName == "")
            {
                Game.C_Localization.BulitText(HeroName, 430);
            }
            else
            {
                Game.C_Localization.BulitText(HeroName, 0, null, playerName);
            }
            // The flag is loaded as a prefab whose SpriteRenderer holds the sprite; if no prefab
            // exists for this nation, the previous flag is kept.
            GameObject spriteObj = Resources.Load<GameObject>("IconSprite/Nation_" + Game.C_SetData.Nation);
            if (spriteObj != null) Nation.sprite = spriteObj.GetComponent<SpriteRenderer>().sprite;
        }

        //获得卡牌动画
        private void CardAwardShow(CardData cardData)
        {

            // The effect prefab is created first and the card is placed inside it, so destroying
            // the effect also removes the card.
            Transform award = Instantiate<Transform>(CardAward);
            award.SetParent(transform);

            Transform item = Instantiate<Transform>(Card);
            item.SetParent(award);
            item.transform.localScale = Vector3.one;
            item.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);
            // The whole effect lives for one second, well within the 0.3-second spacing of later
            // effects, so effects can overlap.
            Destroy(award.gameObject, 1f);
        }

        //宠物卡特殊超能力
        private void PetUpShow()
        {
            Transform award = Instantiate<Transform>(CardAward);
            award.SetParent(transform);

            Transform item = Instantiate<Transform>(Card);
            item.SetParent(award);
            item.transform.localScale = Vector3.one;

            // The pet card is drawn from the current pet id and the hero's game level rather than
            // from any card data.
            int petId = Game.C_PlayerData.Hero.heroSaveData.m_PetId;
            int petLevel = Game.C_PlayerData.Hero.heroSaveData.m_GameHeroLevel;
            item.GetComponent<CardItem>().C_ShowPetItem(petId, petLevel);

            Destroy(award.gameObject, 1f);

        }

        //卡牌祝福
        private void CardBlessShow(CardData cardData)
        {
            // Two new cards are built from one source card: card_1 keeps its config id and card_2
            // takes the id stored in its Bless field.
            CardData card_1 = new CardData();
            CardData card_2 = new CardData();

            card_1.CardCfgId = cardData.CardCfgId;
            card_2.CardCfgId = cardData.Bless;


            Transform item2 = Instantiate<Transform>(Card);
            item2.SetParent(transform);

            // Both cards are placed directly on this form, without an effect wrapper, at one and a
            // half times normal size.
            item2.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);            
            
            item2.GetComponent<CardItem>().C_ShowCardItem(card_2, false, false, false, false);


            // Being created after item2, the original card becomes the later sibling and is drawn
            // on top of the bless card where they meet.
            Transform item = Instantiate<Transform>(Card);
            item.SetParent(transform);

            item.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            
            item.GetComponent<CardItem>().C_ShowCardItem(card_1, false, false, false, false);



            // The bless card starts 300 units left and the original 300 units right, and both
            // slide to the centre over two seconds.
            item2.GetComponent<RectTransform>().anchoredPosition = new Vector3(-300f, 0, 0);

            item2.GetComponent<RectTransform>().DOAnchorPos(new Vector3(0f, 0, 0), 2f);


            item.GetComponent<RectTransform>().anchoredPosition = new Vector3(300, 0, 0);
            item.GetComponent<RectTransform>().DOAnchorPos(new Vector3(0, 0, 0), 2);


            // The coroutine's two-second wait matches the length of the slide, so the reward
            // effect appears just as the cards meet.
            StartCoroutine(OnTweenComplete(cardData));

            // The cards are removed a tenth of a second after they meet, giving CardAwardShow time
            // to put the reward effect in their place.
            Destroy(item.gameObject, 2.1f);
            Destroy(item2.gameObject, 2.1f);


        }

        IEnumerator OnTweenComplete(CardData cardData)
        {
            // Calls this form's own CardAwardShow directly, so the reward does not go through
            // showQueue and its 0.3-second spacing.
            yield return new WaitForSeconds(2f);
            Game.C_Audio.PlaySound("Even_Rest");
            CardAwardShow(cardData);
            
            yield return null;
        }
        //卡牌移除
        private void CardRemoveShow(CardData cardData)
        {
            // Same one-second layout as CardAwardShow, but wrapped in the CardRemove prefab
            // instead of CardAward.
            Transform award = Instantiate<Transform>(CardRemove);
            award.SetParent(transform);

            Transform item = Instantiate<Transform>(Card);
            item.SetParent(award);
            item.transform.localScale = Vector3.one;
            item.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);
            Destroy(award.gameObject, 1f);
        }
        //卡牌强力获得
        private void CardFristShow(CardData cardData)
        {
            // Uses the same prefab and timing as CardAwardShow, and Update plays no sound for this
            // type.
            Transform award = Instantiate<Transform>(CardAward);
            award.SetParent(transform);

            Transform item = Instantiate<Transform>(Card);
            item.SetParent(award);
            item.transform.localScale = Vector3.one;
            item.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);
            Destroy(award.gameObject, 1f);
        }
        //卡牌转换
        private void CardChangeShow(CardData cardData)
        {
            Transform award = Instantiate<Transform>(CardAward);
            award.SetParent(transform);

            Transform item = Instantiate<Transform>(Card);
            item.SetParent(award);
            item.transform.localScale = Vector3.one;
            item.GetComponent<CardItem>().C_ShowCardItem(cardData, false, false, false, false);
            Destroy(award.gameObject, 1f);

        }
        //显示文字
        private void TextShow(CardData cardData)
        {
            // Text effects last two seconds, twice as long as the card effects.
            Transform award = Instantiate<Transform>(TextPrefab);
            award.SetParent(transform);

            award.transform.localScale = Vector3.one;


            // The text id comes from CardCfgId, where the ShowText listener stored it.
            Game.C_Localization.BulitText(award.GetComponent<Text>(), cardData.CardCfgId);

            Destroy(award.gameObject, 2f);

        }
        //珍宝展示
        private void TreaShow(CardData cardData)
        {
            Transform award = Instantiate<Transform>(TreaAward);
            award.SetParent(transform);

            award.transform.localScale = Vector3.one;
            CardItem item = award.GetComponent<CardItem>();

            // The id is used as a key into the treasure config, and the treasure name is shown on
            // the CardItem of the TreaAward prefab.
            Cfg_Treasure treaCfg = Game.C_CfgData.DataCfg_Treasure[cardData.CardCfgId];

            Game.C_Localization.BulitText(item.Name, treaCfg.Name);


            // The treasure icon is loaded as a prefab whose SpriteRenderer holds the sprite, named
            // after the config's Icon value.
            item.CardImgae.sprite = Resources.Load<GameObject>("IconSprite/Treasure_" + treaCfg.Icon).GetComponent<SpriteRenderer>().sprite;
            Destroy(award.gameObject, 1f);
        }

        //获得金币效果
        private void GoldShow()
        {
            Transform award = Instantiate<Transform>(AwardGold);
            award.SetParent(transform);
            award.transform.localScale = Vector3.one;
            // The image is resized to the native size of the sprite the prefab already carries.
            award.GetComponent<Image>().SetNativeSize();
            // The gold counter changes 1.2 seconds in, while the effect is still on screen, and
            // the effect is destroyed at 1.3 seconds.
            StartCoroutine(waitUpData(1.2f));
            Destroy(award.gameObject, 1.3f);

        }

        //获得返回金币
        private void Gold_R_Show()
        {
            Transform award = Instantiate<Transform>(AwardGold_R);
            award.SetParent(transform);
            award.transform.localScale = Vector3.one;
            award.GetComponent<Image>().SetNativeSize();
            StartCoroutine(waitUpData(1.2f));
            Destroy(award.gameObject, 1.3f);

        }
        //属性增加效果
        private void AttShow(int id)
        {
            Transform award = Instantiate<Transform>(AwardAtt);
            award.SetParent(transform);
            award.transform.localScale = Vector3.one;
            award.GetComponent<Image>().SetNativeSize();
            // The id is 0 to 3, as set by Update's cases 10 to 13.
            award.GetComponent<Image>().sprite = Att[id];
            StartCoroutine(waitUpData(1.2f));
            Destroy(award.gameObject, 1.3f);

        }

        /// <summary>
        /// Shared by the gold, returned-gold and attribute effects; it redraws both gold and
        /// attributes whichever effect started it.
        /// </summary>
        IEnumerator waitUpData(float time)
        {

            yield return new WaitForSeconds(time);
            // Both counters are read from save data again, so one redraw also covers any other
            // changes made in the meantime.
            GoldUpData();
            AttUpData();

            yield return null;
        }
    }
}
