/*
 * Shows the end-of-battle results. One of four UI messages picks the win or loss texts, the score
 * list and the scene Btn_Return loads, while other messages deliver the hero's experience gain and
 * a treasure award. Btn_GoOn lists the score rows with their total and, if experience was gained,
 * starts a bar that Update advances each frame, pausing on a level-up card at each threshold until
 * Btn_Get resumes it. Btn_GoOn reads scoreData and expData, so those messages must arrive before
 * it is pressed.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UIGameEnd : BaseUIForm
    {
        public Text EndTile;
        public Text Return;

        public Transform Btn_GoOn;
        public Transform Btn_Return;

        public Transform Btn_LogShow;

        public Button Btn_Get;

        public Transform ScorePrefab;
        public Transform ScorePanel;
        public Transform ScoreSum;


        List<ScoreData> scoreData;
        /// <summary>
        /// Set by the HeroExp message; Update spends its AddExp as the bar fills, so the value ends
        /// at zero or below.
        /// </summary>
        ExpData expData;


        public Transform expPlane;
        public Text Level;
        public Text Exp;
        public Slider ExpSlider;

        public Transform AwardPlane;
        public Transform CardPlane;
        public Transform CardPrefab;

        public Transform AwardTreaPlane;
        public Transform TreaPlane;
        public Transform TreaPrefab;

        /// <summary>
        /// Animation state in absolute experience: expAnimVal is the running total, expAnimLast the
        /// threshold of the level being filled, and expAnimMax the next threshold.
        /// </summary>
        bool expAnim;
        int expAnimVal;
        int expAnimMax;
        int expAnimLast;

        /// <summary>
        /// Card config id for the level that CreatExp last found.
        /// </summary>
        int cardid;
        bool AreaRank;

        private void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.Fixed;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(gameObject);
            Game.C_Audio.StopMusic();
            RigisterButtonObjectEvent("Btn_Return", P =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                // Returns to the main scene after an area-ranked ending and to the log-on scene otherwise.
                if(AreaRank)
                {
                    Game.C_Scene.LoadScene(SceneEnum.Main);
                }
                else
                Game.C_Scene.LoadScene(SceneEnum.Logon);
            });

            RigisterButtonObjectEvent("Btn_LogShow", P =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UILogsDataShow");
                Btn_LogShow.gameObject.SetActive(false);
                // Count - 1 is the newest record, so at least one log record must exist when this
                // button is pressed.
                var i = Game.C_PlayerData.Logs.List_LogRecordData.Count - 1;
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("LogData", Game.C_PlayerData.Logs.List_LogRecordData[i]));
            });
            RigisterButtonObjectEvent("Btn_GoOn", P =>
            {
                Game.C_Audio.PlaySound("Btn_Click");
                Btn_GoOn.gameObject.SetActive(false);
                AwardTreaPlane.gameObject.SetActive(false);
                // With no gain, the bar stays hidden and Btn_Return stays visible; otherwise
                // Btn_Return is hidden until Update runs out of experience.
                if (expData.AddExp != 0)
                {
                    expPlane.gameObject.SetActive(true);
                    expAnimVal = expData.OldExp;
                    CreatExp(expData.OldExp);
                    expAnim = true;
                    Btn_Return.gameObject.SetActive(false);
                }
                showScore();
            });


            // 消息响应
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, P =>
            {
                if (P.Key == "GameEndWin")
                {
                    Game.C_Audio.PlaySound("Game_Win");
                    Game.C_Localization.BulitText(EndTile, 404);
                    Game.C_Localization.BulitText(Return, 406);
                    scoreData = (List<ScoreData>)P.Values;
                    AreaRank = true;
                }
                if(P.Key == "GameEndLoseIntoArea")
                {
                    Game.C_Audio.PlaySound("Game_Lose");
                    Game.C_Localization.BulitText(EndTile, 400);
                    Game.C_Localization.BulitText(Return, 406);
                    scoreData = (List<ScoreData>)P.Values;
                    AreaRank = true;
                }
                if (P.Key == "GameEndWinUesSeed")
                {
                    Game.C_Audio.PlaySound("Game_Win");
                    Game.C_Localization.BulitText(EndTile, 404);
                    Game.C_Localization.BulitText(Return, 402);
                    scoreData = (List<ScoreData>)P.Values;
                    AreaRank = false;
                }
                if (P.Key == "GameEndLose")
                {
                    Game.C_Audio.PlaySound("Game_Lose");
                    Game.C_Localization.BulitText(EndTile, 400);
                    Game.C_Localization.BulitText(Return, 402);
                    scoreData = (List<ScoreData>)P.Values;
                    AreaRank = false;
                }
                if (P.Key == "TreaLockAward")
                {
                    StartCoroutine(ShowTrea((int)P.Values));
                }
                if (P.Key == "HeroExp")
                {
                    expData = (ExpData)P.Values;
                }
            });
        }

        private void Start()
        {
            Btn_Get.onClick.AddListener(closeAward);
        }
        private void Update()
        {
            if (!expAnim)
                return;
            if (expData.AddExp > 0)
            {
                // The step is a thirtieth of the level's span, but at least 2. A span from 300 to
                // 600 moves 10 per frame, about 30 frames per level, while a span of 40 moves 2.
                // The same amount comes off AddExp, which can drop below zero on the last step.
                expAnimVal += Mathf.Max((expAnimMax - expAnimLast) / 30, 2);
                expData.AddExp -= Mathf.Max((expAnimMax - expAnimLast) / 30, 2);
                // On reaching the next threshold, the animation pauses behind the level-up card.
                // closeAward resumes it, and CreatExp sets up the next level's span.
                if (expAnimVal >= expAnimMax)
                {
                    AwardPlane.gameObject.SetActive(true);
                    expAnim = false;
                    // ShowCard uses the cardid this call sets for the newly reached level, and
                    // expAnimLast and expAnimMax move on to that level's span.
                    CreatExp(expAnimVal);
                    ShowCard(cardid);
                }
                else
                {
                    // Progress is shown within the current level: with expAnimLast 300, expAnimMax
                    // 600 and expAnimVal 450, the text reads 150/300 and the slider 0.5.
                    Exp.text = (expAnimVal - expAnimLast).ToString() + "/" + (expAnimMax - expAnimLast).ToString();
                    ExpSlider.value = (float)(expAnimVal - expAnimLast) / (expAnimMax - expAnimLast);
                }
            }
            else
            {
                expAnim = false;
                Btn_Return.gameObject.SetActive(true);
            }
        }

        private void closeAward()
        {
            expAnim = true;
            AwardPlane.gameObject.SetActive(false);
        }


        void showScore()
        {
            // Two passes are needed because every row's shown value depends on the full sum of all
            // entries' points, which the first pass totals together with the percentages in modu.
            int sum = 0;
            int modu = 0;
            foreach (var S in scoreData)
            {
                var ScoreCfg = Game.C_CfgData.DataCfg_Setting[S.id];
                // The level is the count divided by ValArray[1], which must be non-zero, capped at
                // ValArray[0]: a count of 12 with 5 per level and a cap of 3 gives level 2.
                int scorelevel = Mathf.Min(ScoreCfg.ValArray[0], S.Count / ScoreCfg.ValArray[1]);
                sum += scorelevel * ScoreCfg.ValArray[2];
                modu += scorelevel * ScoreCfg.ValArray[3];
            }
            foreach (var S in scoreData)
            {
                var ScoreCfg = Game.C_CfgData.DataCfg_Setting[S.id];
                int scorelevel = Mathf.Min(ScoreCfg.ValArray[0], S.Count / ScoreCfg.ValArray[1]);
                if (scorelevel > 0)
                {
                    var Score = Instantiate(ScorePrefab);
                    Score.SetParent(ScorePanel);
                    Score.localScale = Vector3.one;
                    // A cap of 999 shows the first name followed by the raw count in full-width
                    // parentheses; other entries show the name for the level reached.
                    if (ScoreCfg.ValArray[0]== 999)
                    {
                        Game.C_Localization.BulitText(Score.GetComponent<Text>(), ScoreCfg.Name[0], null, "（" + S.Count + "）");
                    }
                    else
                    {
                        Game.C_Localization.BulitText(Score.GetComponent<Text>(), ScoreCfg.Name[scorelevel - 1]);
                    }

                    // A non-zero ValArray[4] is added to the shown name's text id, and the result
                    // is handed to a TouchShowItem on the row.
                    if (ScoreCfg.ValArray[4] != 0)
                    {
                        int[] idText;

                        if (ScoreCfg.ValArray[0] == 999)
                            idText = new int[] { ScoreCfg.Name[0] + ScoreCfg.ValArray[4] };
                        else
                            idText = new int[] { ScoreCfg.Name[scorelevel - 1] + ScoreCfg.ValArray[4] };

                        Score.gameObject.AddComponent<TouchShowItem>().IdText = idText;
                    }
                    // A row's value is its own points plus its percentage of the whole sum: level
                    // 2, 10 points and 5 percent with a sum of 60 give 20 + (int)(60*2*5/100) =
                    // 26.
                    Score.Find("Num").GetComponent<Text>().text = (scorelevel * ScoreCfg.ValArray[2] + (int)(sum * scorelevel * ScoreCfg.ValArray[3] / 100f)).ToString();
                }

            }
            ScoreSum.GetComponent<Text>().enabled = true;
            ScoreSum.Find("Text_403").GetComponent<Text>().enabled = true;
            // The combined percentage is applied once to the total: sum 60 with modu 20 gives
            // (int)(60 * 1.2) = 72.
            ScoreSum.GetComponent<Text>().text = ((int)(sum * (1f + modu / 100f))).ToString();
        }

        void CreatExp(int exp)
        {
            // num ends as the last index whose threshold exp reaches, or -1 below the first; with
            // thresholds 100, 300 and 600 and exp 350, num is 1 and the level shows 2.
            var expLevel = Game.C_CfgData.DataCfg_Setting[10000].ValArray;
            int num = -1;

            for (int i = 0; i < expLevel.Length; i++)
            {
                if (exp >= expLevel[i])
                {
                    num = i;

                }
            }
            Level.text = (num + 1).ToString();
            // Card ids come from the setting row offset by the hero id and are indexed by level,
            // with index 0 also used below the first threshold.
            cardid = Game.C_CfgData.DataCfg_Setting[10000 + expData.id].ValArray[Mathf.Max(num, 0)];
            // At the last threshold the bar is hidden, since there is no next level to fill, and the
            // experience left is dropped, so the animation ends without another level-up card.
            if (num >= expLevel.Length - 1)
            {
                expPlane.gameObject.SetActive(false);
                expData.AddExp = 0;
            }
            else
            {
                int maxExp = 0;
                int nowExp = 0;
                // Below the first threshold the span starts at zero, so exp 50 against 100 shows
                // 50/100; otherwise exp 350 between 300 and 600 shows 50/300.
                if (num == -1)
                {
                    maxExp = expLevel[num + 1];
                    nowExp = exp;
                    expAnimLast = 0;
                }
                else
                {
                    maxExp = expLevel[num + 1] - expLevel[num];
                    nowExp = exp - expLevel[num];
                    expAnimLast = expLevel[num];
                }
                Exp.text = nowExp.ToString() + "/" + maxExp.ToString();
                ExpSlider.value = (float)nowExp / maxExp;
                expAnimVal = exp;
                expAnimMax = expLevel[num + 1];
            }
        }

        /// <summary>
        /// Earlier cards in CardPlane are removed, and the new card is built from the config id
        /// alone, shown at double size and centred.
        /// </summary>
        void ShowCard(int cardId)
        {

            for (var i = 0; i < CardPlane.transform.childCount; i++)
                Destroy(CardPlane.transform.GetChild(i).gameObject);
            var cardData = new CardData();
            cardData.CardCfgId = cardId;
            var cardItem = Instantiate(CardPrefab);
            cardItem.SetParent(CardPlane);
            cardItem.transform.localScale = new Vector3(2f, 2f, 2f);
            cardItem.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            cardItem.GetComponent<CardItem>().C_ShowCardItem(cardData);
        }


        /// <summary>
        /// Waits three seconds before opening the award plane, then replaces its contents with the
        /// treasure at 1.5 scale, passing 1 as the third argument.
        /// </summary>
        IEnumerator ShowTrea(int treaId)
        {
          
            yield return new WaitForSeconds(3);
            AwardTreaPlane.gameObject.SetActive(true);
            for (var i = 0; i < TreaPlane.transform.childCount; i++)
                Destroy(TreaPlane.transform.GetChild(i).gameObject);        
            var trObject = Instantiate(TreaPrefab);
            trObject.SetParent(TreaPlane);
            trObject.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
            trObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            trObject.GetComponent<CardItem>().C_ShowTreaItem(treaId, false, 1, false);

            yield return null;
        }
    }
}
