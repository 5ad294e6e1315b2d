/*
 * Shows the treasure cards of one of five groups, picked by tab buttons, as a scrolling grid.
 * Awake sets up the form, localizes its text and registers the close button and the five tabs.
 * Each tab plays a sound, stores a setting id from 12001 to 12005 in showCardSetId and rebuilds
 * the grid. OnEnable also rebuilds, so reopening the form shows the last chosen group. showCards
 * reads the treasure ids from that setting's ValArray and makes one card for each, marking the
 * ones the player has not unlocked.
 */
using UnityEngine;

namespace WELRINOR
{
    public class UIAllTreaDesk : BaseUIForm
    {
        /// <summary>
        /// Key into DataCfg_Setting for the group on display; only the tab handlers change it, so
        /// it is kept between closing and reopening the form.
        /// </summary>
        int showCardSetId = 12001;
        public Transform CardPrefab;
        public Transform CardPanel;
        public Transform ScrollPanel;

        private void Awake() {
            CurrentUIType.UIForms_Type = UIFormType.Fixed;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(this.gameObject);
            RigisterButtonObjectEvent("Btn_Ok", (p) => {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_UI.CloseUIForms("UIAllTreaDesk");
            });
            RigisterButtonObjectEvent("Btn_Class1", (p) => {
                Game.C_Audio.PlaySound("Btn_Tile");
                showCardSetId = 12001;
                showCards();
            });
            RigisterButtonObjectEvent("Btn_Class2", (p) => {
                Game.C_Audio.PlaySound("Btn_Tile");
                showCardSetId = 12002;
                showCards();
            });
            RigisterButtonObjectEvent("Btn_Class3", (p) => {
                Game.C_Audio.PlaySound("Btn_Tile");
                showCardSetId = 12003;
                showCards();
            });
            RigisterButtonObjectEvent("Btn_Class4", (p) => {
                Game.C_Audio.PlaySound("Btn_Tile");
                showCardSetId = 12004;
                showCards();
            });
            RigisterButtonObjectEvent("Btn_ClassOther", (p) => {
                Game.C_Audio.PlaySound("Btn_Tile");
                showCardSetId = 12005;
                showCards();
            });
        }
        private void OnEnable()
        {
            showCards();
        }
        private void showCards() {
            // Unity's Destroy takes effect at the end of the frame, so childCount stays the same
            // during this loop and indexing by i reaches every old card.
            for (int i = 0; i < CardPanel.transform.childCount; i++) {
                Destroy(CardPanel.transform.GetChild(i).gameObject);
            }
            // Grows the scroll area by 280 for each row of five beyond the first, a partial row
            // counting as a row. For example, 12 ids give (12+4)/5-1 = 2, so offsetMin.y is -560.
            // Up to 5 ids give 0, and Max keeps it from going positive.
            int num = Mathf.Max((Game.C_CfgData.DataCfg_Setting[showCardSetId].ValArray.Length + 4) / 5 -1, 0);
            // Only the bottom edge (offsetMin.y) changes; the x inset is copied from the current
            // value.
            ScrollPanel.GetComponent<RectTransform>().offsetMin = new Vector2(ScrollPanel.GetComponent<RectTransform>().offsetMin.x, num*-280);
            foreach (int i in Game.C_CfgData.DataCfg_Setting[showCardSetId].ValArray) {
                Transform go = Instantiate(CardPrefab);
                go.SetParent(CardPanel);
                go.transform.localScale = Vector3.one;
                bool IsLock = false;
                // A treasure counts as locked only when its config Lock flag is 1 and its id is
                // not in the save's UnLockTrea list.
                if (Game.C_CfgData.DataCfg_Treasure[i].Lock == 1 && !Game.C_PlayerData.Play.playSaveData.UnLockTrea.Contains(i))
                {
                    IsLock = true;
                }
                else 
                {
                    // Unlocked cards move to the front, so they come before locked ones in reverse
                    // ValArray order: ids A, B (locked), C end up as C, A, B. Only unlocked cards
                    // get the TouchCardShow handler.
                    go.SetAsFirstSibling();
                    go.gameObject.AddComponent<TouchCardShow>().smallcard = go.GetComponent<CardItem>().SmallCard;
                }
                go.GetComponent<CardItem>().C_ShowTreaItem(i,false,1, IsLock);
            }
        }
    }
}
