/*
 * A reward form that offers up to eight award options, each shown as a claim button paired with a
 * pass button. An "AreaAward" UI message supplies AreaAwardData; each option with a non-empty
 * value shows its pair and adds one to AwardNum. Either click hides the pair and calls
 * AwardNumCon, which closes the form and sends "ColsedTrea" once the count reaches zero. A claim
 * also sends a MazeEvenCall message whose key selects the reward kind. The ads option either
 * grants at once or shows an ad and waits for "AdsFinish". Btn_GoOn saves player data and loads
 * the Maze scene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UIAward : BaseUIForm
    {
        //按钮
        public Transform Btn_Hp;        //恢复生命
        public Transform Btn_Gold;      //获得财富
        public Transform Btn_Gold_R;      //获得财富
        public Transform Btn_Treasure;  //藏宝匣
        public Transform Btn_Cards;     //研究组装
        public Transform Btn_PetFood;
        public Transform Btn_Gold_T;
        public Transform Btn_Gold_ADS;
        /// <summary>
        /// Each Btn_X has a Btn_PassX partner, and every handler hides both together, so only one
        /// click per option is possible.
        /// </summary>
        public Transform Btn_PassHp;        //恢复生命
        public Transform Btn_PassGold;      //获得财富
        public Transform Btn_PassGold_R;      //获得财富
        public Transform Btn_PassTreasure;  //藏宝匣
        public Transform Btn_PassCards;     //研究组装
        public Transform Btn_PassPetFood;
        public Transform Btn_PassGold_T;
        public Transform Btn_PassGold_ADS;

        public Text HpVal;              //恢复生命值
        public Text GoldVal;            //获得财富值
        public Text Gold_RVal;            //获得财富值
        public Text PetFood;            //宠物食物
        public Text Gold_TVal;            //宝贝获取财富值
        public Text Gold_ADSVal;            //宝贝获取财富值
        //藏宝匣
        public Image TreasureBg;        //藏宝匣背景
        public Text TreasureName;       //藏宝匣名字
        public Text TreasureDes;        //藏宝匣描述

        //广告
        public Image ADSshow;
        /// <summary>
        /// Needs at least six sprites: indexes 0 to 3 for Gold_ADS values 1 to 4, index 4 for other
        /// amounts below 500 (negatives included), and index 5 from 500 up.
        /// </summary>
        public Sprite[] AdsItem;
        /// <summary>
        /// Shown only when TryAdsPass is false at the time AreaAward arrives.
        /// </summary>
        public Image ADSPass;
        /// <summary>
        /// Set only by the AreaAward message. Every claim handler and GetAdsAward read it, so that
        /// message must arrive before any click.
        /// </summary>
        AreaAwardData data;

        /// <summary>
        /// Number of options still open. The AreaAward handler raises it once per shown option, and
        /// AwardNumCon lowers it once per click.
        /// </summary>
        private int AwardNum;

        void Awake()
        {
            //窗体属性
            CurrentUIType.UIForms_Type = UIFormType.Normal;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(this.gameObject);

            // HP -1 is a special case, sent as key "5" with 25. Otherwise key "3" carries HP,
            // doubled when Double_HP is set, so HP 15 shown as "15X2" sends 30.
            RigisterButtonObjectEvent("Btn_Hp", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                // AwardNumCon runs before the reward message. If this was the last open option,
                // the form is closed first, and the rest of the handler still runs afterwards.
                AwardNumCon();
                Btn_Hp.gameObject.SetActive(false);
                Btn_PassHp.gameObject.SetActive(false);
                if(data.HP == -1)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("5", 25));
                }
                else
                {
                    if (data.Double_HP)
                    {
                        Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("3", data.HP * 2));
                    }
                    else
                    {
                        Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("3", data.HP));

                    }
                }

            });
            RigisterButtonObjectEvent("Btn_Gold", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold.gameObject.SetActive(false);
                Btn_PassGold.gameObject.SetActive(false);
                // Uses the same doubling as HP: Gold 40 with Double_Gold sends 80 under key "4".
                if (data.Double_Gold)
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("4", data.Gold * 2));
                }
                else
                {
                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("4", data.Gold));

                }

            });

            RigisterButtonObjectEvent("Btn_Gold_R", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold_R.gameObject.SetActive(false);
                Btn_PassGold_R.gameObject.SetActive(false);
                // Gold_R goes out unchanged under key "40", which is also the key GetAdsAward uses
                // for ad amounts of 500 and up.
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("40", data.Gold_R));

            });

            RigisterButtonObjectEvent("Btn_Gold_T", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold_T.gameObject.SetActive(false);
                Btn_PassGold_T.gameObject.SetActive(false);
                // Gold_T goes out unchanged under key "42" and is never doubled.
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("42", data.Gold_T));

            });

            RigisterButtonObjectEvent("Btn_Gold_ADS", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold_ADS.gameObject.SetActive(false);
                Btn_PassGold_ADS.gameObject.SetActive(false);
                // The option counts as settled at the click. If TryAdsPass allows it, the reward
                // is granted now; otherwise ShowAds runs and GetAdsAward waits for the "AdsFinish"
                // message.
                if (Game.C_GameAds.TryAdsPass())
                {
                    GetAdsAward();

                }
                else
                {
                    Game.C_GameAds.ShowAds();
                }



            });

            RigisterButtonObjectEvent("Btn_PetFood", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_PetFood.gameObject.SetActive(false);
                Btn_PassPetFood.gameObject.SetActive(false);
                // The PetFood amount in data is not sent; the message value is always 0.
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("41", 0));

            });

            RigisterButtonObjectEvent("Btn_Treasure", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Treasure.gameObject.SetActive(false);
                Btn_PassTreasure.gameObject.SetActive(false);
                // Only the first id in Treasure is sent, which is the same one shown through
                // TreasureBg.
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("12", data.Treasure[0]));
            });

            RigisterButtonObjectEvent("Btn_Cards", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Cards.gameObject.SetActive(false);
                Btn_PassCards.gameObject.SetActive(false);
                // UISeletCards is shown before the SeletCards message carries data.Cards. The
                // extra CardAddHp message is sent only for positive values. AwardNumCon has
                // already run, so this form may be closed while the cards are being chosen.
                Game.C_UI.ShowUIForms("UISeletCards");
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("SeletCards", data.Cards));
                if (data.CardAddHp > 0)
                {

                    Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("CardAddHp", data.CardAddHp));
                }
            });



            // Pass handlers only settle the option: they play the same sound, hide both buttons
            // and call AwardNumCon, but send no MazeEvenCall message.
            RigisterButtonObjectEvent("Btn_PassHp", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Hp.gameObject.SetActive(false);
                Btn_PassHp.gameObject.SetActive(false);
            });
            RigisterButtonObjectEvent("Btn_PassGold", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold.gameObject.SetActive(false);
                Btn_PassGold.gameObject.SetActive(false);

            });

            RigisterButtonObjectEvent("Btn_PassGold_R", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold_R.gameObject.SetActive(false);
                Btn_PassGold_R.gameObject.SetActive(false); 
            });

            RigisterButtonObjectEvent("Btn_PassGold_T", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold_T.gameObject.SetActive(false);
                Btn_PassGold_T.gameObject.SetActive(false);
            });

            RigisterButtonObjectEvent("Btn_PassGold_ADS", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Gold_ADS.gameObject.SetActive(false);
                Btn_PassGold_ADS.gameObject.SetActive(false);
            });

            RigisterButtonObjectEvent("Btn_PassPetFood", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_PetFood.gameObject.SetActive(false);
                Btn_PassPetFood.gameObject.SetActive(false);

            });
            RigisterButtonObjectEvent("Btn_PassTreasure", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Treasure.gameObject.SetActive(false);
                Btn_PassTreasure.gameObject.SetActive(false);
            });
            RigisterButtonObjectEvent("Btn_PassCards", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                AwardNumCon();
                Btn_Cards.gameObject.SetActive(false);
                Btn_PassCards.gameObject.SetActive(false);
            });

            RigisterButtonObjectEvent("Btn_GoOn", delegate (GameObject p) {

                Game.C_Audio.PlaySound("Btn_Click");
                //存储数据
                Game.C_PlayerData.Maze.SaveMazeData();
                Game.C_PlayerData.Desk.SaveCardsDeskData();
                Game.C_PlayerData.Hero.SaveHeroSaveData();
                Game.C_PlayerData.Trea.SaveTreaDeskData();
                Game.C_PlayerData.Play.SavePlayData();

                Game.C_Scene.LoadScene(SceneEnum.Maze);
            });



            // Registered in Awake, so an AreaAward message sent before this form wakes is not
            // seen.
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, msg =>
            {
                if (msg.Key == "AreaAward")
                {
                    data = (AreaAwardData)msg.Values;
                    // Only 0 hides the HP option. A value of -1 still counts and is labelled with
                    // key 911 instead of a number.
                    if (data.HP == 0)
                    {
                        Btn_Hp.gameObject.SetActive(false);
                        Btn_PassHp.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Hp.gameObject.SetActive(true);
                        Btn_PassHp.gameObject.SetActive(true);
                        if(data.HP == -1)
                        {
                            Game.C_Localization.BulitText(HpVal, 911, null);
                        }
                        else
                        {
                            if (data.Double_HP)
                            {
                                HpVal.text = data.HP + "X2";
                            }
                            else
                            {
                                HpVal.text = data.HP.ToString();
                            }
                        }

                    }
                    if (data.Gold == 0)
                    {
                        Btn_Gold.gameObject.SetActive(false);
                        Btn_PassGold.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Gold.gameObject.SetActive(true);
                        Btn_PassGold.gameObject.SetActive(true);
                        if (data.Double_Gold)
                        {
                            GoldVal.text = data.Gold + "X2";
                        }
                        else
                        {
                            GoldVal.text = data.Gold.ToString();
                        }
                    }
                    if (data.Gold_R == 0)
                    {
                        Btn_Gold_R.gameObject.SetActive(false);
                        Btn_PassGold_R.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Gold_R.gameObject.SetActive(true);
                        Btn_PassGold_R.gameObject.SetActive(true);
                        Gold_RVal.text = data.Gold_R.ToString();
                    }

                    if (data.Gold_T == 0)
                    {
                        Btn_Gold_T.gameObject.SetActive(false);
                        Btn_PassGold_T.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Gold_T.gameObject.SetActive(true);
                        Btn_PassGold_T.gameObject.SetActive(true);
                        Gold_TVal.text = data.Gold_T.ToString();
                    }

                    // The ads option also needs TryAds to return true; otherwise it is hidden and
                    // not counted.
                    if ((data.Gold_ADS == 0) || !Game.C_GameAds.TryAds())
                    {
                        Btn_Gold_ADS.gameObject.SetActive(false);
                        Btn_PassGold_ADS.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Gold_ADS.gameObject.SetActive(true);
                        Btn_PassGold_ADS.gameObject.SetActive(true);
                        // Amounts below 10 are labelled "1". For example, Gold_ADS 3 shows "1" and
                        // picks AdsItem[2].
                        if(data.Gold_ADS < 10)
                        {
                            Gold_ADSVal.text = "1";
                        }
                        else
                        {
                            Gold_ADSVal.text = data.Gold_ADS.ToString();
                        }
                        // ADSPass is visible exactly when the click will show an ad instead of
                        // granting the reward directly.
                        if (Game.C_GameAds.TryAdsPass())
                        {
                            ADSPass.gameObject.SetActive(false);
                        }
                        else
                        {
                            ADSPass.gameObject.SetActive(true);

                        }
                        if(data.Gold_ADS == 1)
                         {
                            ADSshow.sprite = AdsItem[0];
                        }
                        else if(data.Gold_ADS == 2)
                        {
                            ADSshow.sprite = AdsItem[1];
                        }
                        else if (data.Gold_ADS == 3)
                        {
                            ADSshow.sprite = AdsItem[2];
                        }
                        else if (data.Gold_ADS == 4)
                        {
                            ADSshow.sprite = AdsItem[3];
                        }
                        else if (data.Gold_ADS < 500)
                        {
                            ADSshow.sprite = AdsItem[4];
                        }
                        else
                        {
                            ADSshow.sprite = AdsItem[5];
                        }
                    }

                    // PetFood only decides visibility; the label always uses the fixed text key
                    // 913.
                    if (data.PetFood == 0)
                    {
                        Btn_PetFood.gameObject.SetActive(false);
                        Btn_PassPetFood.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_PetFood.gameObject.SetActive(true);
                        Btn_PassPetFood.gameObject.SetActive(true);
                        Game.C_Localization.BulitText(PetFood, 913, null);
                    }
                    // A null Treasure hides the option. Otherwise its first id drives the name,
                    // description and background sprite taken from DataCfg_Treasure.
                    if (data.Treasure == null)
                    {
                        Btn_Treasure.gameObject.SetActive(false);
                        Btn_PassTreasure.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Treasure.gameObject.SetActive(true);
                        Btn_PassTreasure.gameObject.SetActive(true);
                        // Treasure[0] must have a DataCfg_Treasure entry, and its Icon must match
                        // an existing Treasure_ prefab, or the lookups below fail.
                        Cfg_Treasure treaData = Game.C_CfgData.DataCfg_Treasure[data.Treasure[0]];
                        Game.C_Localization.BulitText(TreasureName, treaData.Name, null);
                        Game.C_Localization.BulitText(TreasureDes, treaData.Des, null);
                        TreasureBg.sprite = Resources.Load<GameObject>("IconSprite/Treasure_"+ treaData.Icon).GetComponent<SpriteRenderer>().sprite;
                    }
                    if (data.Cards == null)
                    {
                        Btn_Cards.gameObject.SetActive(false);
                        Btn_PassCards.gameObject.SetActive(false);
                    }
                    else
                    {
                        AwardNum++;
                        Btn_Cards.gameObject.SetActive(true);
                        Btn_PassCards.gameObject.SetActive(true);
                    }

                }

                // PassCards hides the card pair but leaves AwardNum unchanged.
                if(msg.Key == "PassCards")
                {
                    Btn_Cards.gameObject.SetActive(false);
                    Btn_PassCards.gameObject.SetActive(false);
                }
            });
            //广告
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.Ads, msg =>
            {
                if (msg.Key == "AdsFinish")
                {
                    GetAdsAward();
                }

            });
        }

        void Start()
        {
            // Start runs after Awake, so both listeners are already attached when this message
            // goes out.
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEven, new KeyValuesUpdate("MzSkillColsed", 0));
        }
        /// <summary>
        /// Called from every claim and pass handler. At zero it sends "ColsedTrea" and then closes
        /// this form by its name, "UIAward".
        /// </summary>
        void AwardNumCon()
        {
            AwardNum--;
            if(AwardNum == 0)
            {
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("ColsedTrea", 0));
                Game.C_UI.CloseUIForms("UIAward");
            }
        }


        /// <summary>
        /// Splits Gold_ADS by size: below 10 uses key "20" (3 sends 3), 10 to 499 uses key "4" like
        /// ordinary gold (250 sends 250), and 500 and up uses key "40" like Gold_R (800 sends 800).
        /// </summary>
        void GetAdsAward()
        {
            if (data.Gold_ADS < 10)
            {
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("20", data.Gold_ADS));

            }
            else if(data.Gold_ADS < 500)
            {
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("4", data.Gold_ADS));

            }
            else
            {
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.MazeEvenCall, new KeyValuesUpdate("40", data.Gold_ADS));

            }

        }


    }
}
