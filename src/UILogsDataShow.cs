/*
 * Shows the details of one recorded run: its cards, treasures and log. Nothing is drawn until a
 * "LogData" UI message arrives. Its Values is stored in logRecordData, and then the three panels
 * are rebuilt in order. Each rebuild destroys its panel's children and makes new items from the
 * stored record, so all three methods need logRecordData to be set first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UILogsDataShow : BaseUIForm
    {
        public Transform CardPrefab;
        public Transform CardPanel;
        public Transform ScrollPanel;

        public Transform TreaPrefab;
        public Transform TreaPanel;

        public Transform LogsPanel;
        public Transform LogsPrefab;
        /// <summary>
        /// Set only by the LogData message handler; the show methods read it.
        /// </summary>
        private LogRecordData logRecordData;        

        private void Awake() {
            CurrentUIType.UIForms_Type = UIFormType.Fixed;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(this.gameObject);
            RigisterButtonObjectEvent("Btn_Ok", (p) => {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_UI.CloseUIForms("UILogsDataShow");
            });

            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, (p) => {
                if (p.Key == "LogData") {
                    // Values must be a LogRecordData; the explicit cast throws otherwise.
                    logRecordData = (LogRecordData)p.Values;
                    showCards();
                    showTreas();
                    showLog();
                }
            });
        }
        private void showCards() {
            for (int i = 0; i < CardPanel.transform.childCount; i++) {
                Destroy(CardPanel.transform.GetChild(i).gameObject);
            }
            int cardCount = 0;
            Dictionary<int, int> newCardsDic = new Dictionary<int, int>();
            // Without a ready-made count map, cards are grouped by CardCfgId. For example, entries
            // with ids 5, 5, 7 give {5: 2, 7: 1} and cardCount 2.
            if (logRecordData.Dic_CardsDeskData == null)
            {
                foreach (var item in logRecordData.Dic_CardsNewDeskData)
                {
                    if (newCardsDic.ContainsKey(item.Value.CardCfgId))
                    {
                        newCardsDic[item.Value.CardCfgId] += 1;
                    }
                    else
                    {
                        newCardsDic.Add(item.Value.CardCfgId, 1);
                    }
                }
                cardCount = newCardsDic.Count;
            }
            else
            {
                // The record's own dictionary is used directly; the loop below only reads it.
                newCardsDic = logRecordData.Dic_CardsDeskData;
                cardCount = logRecordData.Dic_CardsDeskData.Count;
            }
            // Integer division rounds down. For example, 12 card kinds give 12/5-1 = 1, so
            // offsetMin.y is -80; up to 9 kinds give 0.
            int num = Mathf.Max(cardCount / 5 - 1, 0);
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, num * -80);

            foreach (var card in newCardsDic)
            {
                Transform go = Instantiate(CardPrefab);
                go.SetParent(CardPanel);
                go.transform.localScale = Vector3.one;
                // A count suffix such as " X2" is added only for cards that appear more than once.
                string count = "";
                if (card.Value > 1)
                {
                    count = " X"+card.Value;
                }
                Game.C_Localization.BulitText(go.GetComponent<Text>(), Game.C_CfgData.DataCfg_Card[card.Key].Name,null, count);
            }
        }
        private void showTreas() {
            for (int i = 0; i < TreaPanel.transform.childCount; i++) {
                Destroy(TreaPanel.transform.GetChild(i).gameObject);
            }

            // One text item per treasure entry, passing its key and value.
            foreach (var trea in logRecordData.Dic_TreasureDeskData) {
                Transform go = Instantiate(TreaPrefab);
                go.SetParent(TreaPanel);
                go.transform.localScale = Vector3.one;
                go.GetComponent<TreaTextItem>().C_ShowTreaItem(trea.Key, trea.Value);
            }
        }

        private void showLog() {
            for (int i = 0; i < LogsPanel.transform.childCount; i++) {
                Destroy(LogsPanel.transform.GetChild(i).gameObject);
            }
            // Only one log item is made; it sits at the panel's origin and receives the whole
            // record.
            Transform go = Instantiate(LogsPrefab);
            go.SetParent(LogsPanel);
            go.transform.localScale = Vector3.one;
            go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            go.GetComponent<LogsRecordItem>().C_ShowLogsItem(logRecordData);
        }
    }
}
