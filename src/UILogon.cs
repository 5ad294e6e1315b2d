/*
 * Main menu form. Awake sets the form to hide other forms, localizes its text and registers its
 * buttons. The return button clears hero, deck and treasure data and then loads the scene that
 * matches saved progress; the other buttons open other forms by name. A listener on the UI message
 * channel refreshes the indicators or starts the intro tweens. OnEnable picks the music and shows
 * or hides the exit and ads buttons by Game.GameMod on each show. Start sets the return button's
 * visibility once and limits rotation to landscape. ExitGame wipes saved data when run in the
 * editor and quits elsewhere.
 */
using System.Diagnostics;
using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// 进入游戏的脚本
    /// </summary>
    public class UILogon : BaseUIForm
    {
        public Transform retGame;
        public Transform newGame;
        public Transform exitGame;
        public Transform exit;
        public Transform AdsShow;
        public Transform apple;
        public Transform Rank_M;

        /// <summary>
        /// Each entry must carry a TweenAlpha component, because showNewPlayerAnim enables it
        /// without checking for null.
        /// </summary>
        public Transform[] newPlayerAnim;

        private void Awake() {
            CurrentUIType.UIForms_Type = UIFormType.Normal;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.HideOther;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(this.gameObject);

            // Resets hero, deck and treasure data first, then picks the scene: Main if NowIntoTeam
            // is nonzero, City (after resetting city data) if IsNewMaze is true, otherwise Maze
            // after resetting maze data.
            RigisterButtonObjectEvent("btn_Return", (p) => {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_PlayerData.Hero.IniPalyerHeroData(0, 0, 0, 0, 0);
                Game.C_PlayerData.Desk.IniCardsDeskData(0);
                Game.C_PlayerData.Trea.IniTreaDeskData();
                if (Game.C_PlayerData.Maze.mazeMapData.NowIntoTeam != 0)//有续关
                {
                    Game.C_Scene.LoadScene(SceneEnum.Main);
                }
                else
                {
                    if (Game.C_PlayerData.Maze.IsNewMaze)//新的地牢
                    {
                        Game.C_PlayerData.City.IniCityData();
                        Game.C_Scene.LoadScene(SceneEnum.City);
                    }
                    else//有地牢
                    {
                        Game.C_PlayerData.Maze.IniMazeData();
                        Game.C_Scene.LoadScene(SceneEnum.Maze);
                    }
                }
            });
            RigisterButtonObjectEvent("Btn_CardRank", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UIRankCardShop");
            });
            RigisterButtonObjectEvent("Btn_Talent", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UISetTalent");
            });
            RigisterButtonObjectEvent("btn_Cards", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UIAllCardDesk");
            });
            RigisterButtonObjectEvent("btn_Treasure", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UIAllTreaDesk");
            });
            RigisterButtonObjectEvent("btn_Setting", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UISetting");
            });
            RigisterButtonObjectEvent("btn_Record", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UIRecordDesk");
            });
            RigisterButtonObjectEvent("btn_NewGame", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UISeletHero");
            });
            RigisterButtonObjectEvent("Btn_ReADS", (p) => {
                Game.C_Audio.PlaySound("Btn_Click");
                Game.C_UI.ShowUIForms("UIHeroShop");
            });
            // Each key is checked on its own; a message with any other key does nothing here.
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.UI, (p) => {
                if (p.Key == "UpdataApple") {
                    UpdataApple();
                }
                if (p.Key == "newPlayerAnim") {
                    showNewPlayerAnim();
                }
            });
        }
        /// <summary>
        /// Public and not bound to a named button here. In the editor it resets settings and
        /// deletes every saved data category instead of quitting; Application.Quit has no effect in
        /// the editor.
        /// </summary>
        public void ExitGame() {
            Game.C_Audio.PlaySound("Btn_Click");
            UnityEngine.Debug.Log(Application.platform);
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor ) {
                Game.C_SetData.NewSetData();
                Game.C_PlayerData.Logs.DeleteLogsData();
                Game.C_PlayerData.Maze.DeleteMazeData();
                Game.C_PlayerData.City.DeleteCityData();
                Game.C_PlayerData.Hero.DeleteHeroData();
                Game.C_PlayerData.Desk.DeleteDeskData();
                Game.C_PlayerData.Trea.DeleteTreaData();
                Game.C_PlayerData.Play.DeletePlayData();
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer) {
                // Killing the process ends the desktop player at once, without Unity's normal
                // shutdown steps.
                Process.GetCurrentProcess().Kill();
            }
            else {
                Application.Quit();
            }
        }
        private void OnEnable() {
            Game.C_Audio.PlayMusic("Bgm_Main_1");
            // The exit button is hidden in GameMod 1 and 3 and shown in every other mode.
            if (Game.GameMod == 1 || Game.GameMod == 3) {
                exitGame.gameObject.SetActive(false);
            }
            else {
                exitGame.gameObject.SetActive(true);
            }
            // AdsShow is visible only in GameMod 3 or 0 and only while Tools.TryHeroSaveid(8)
            // returns false; in every other case it is hidden.
            if (Game.GameMod == 3 && !Tools.TryHeroSaveid(8)) {
                AdsShow.gameObject.SetActive(true);
            }
            else if (Game.GameMod == 0 && !Tools.TryHeroSaveid(8)) {
                AdsShow.gameObject.SetActive(true);
            }
            else {
                AdsShow.gameObject.SetActive(false);
            }
            // Runs on every show; the "UpdataApple" message can also trigger it while the form is
            // open.
            UpdataApple();
        }

        /// <summary>
        /// The apple marker shows only when the Apple count is nonzero and talent 99 is not
        /// unlocked. Rank_M shows only when some card id in setting 20004 is missing from
        /// UnLockCard and Gold_R is above zero. An empty ValArray leaves HasLockedCard false, so
        /// Rank_M is hidden.
        /// </summary>
        private void UpdataApple() {
            if (Game.C_PlayerData.Play.playSaveData.Apple == 0 || Game.C_PlayerData.Play.playSaveData.UnLockTalent.Contains(99)) {
                apple.gameObject.SetActive(false);
            }
            else {
                apple.gameObject.SetActive(true);
            }
            bool HasLockedCard = false;
            foreach (int cardId in Game.C_CfgData.DataCfg_Setting[20004].ValArray) {
                // The loop does not stop at the first locked card; later ids cannot change the
                // result.
                if (!Game.C_PlayerData.Play.playSaveData.UnLockCard.Contains(cardId)) {
                    HasLockedCard = true;
                }
            }
            if (HasLockedCard && Game.C_PlayerData.Play.playSaveData.Gold_R > 0)
            {
                Rank_M.gameObject.SetActive(true);
            }
            else
            {
                Rank_M.gameObject.SetActive(false);
            }
        }

        private void showNewPlayerAnim() 
        {
            foreach (Transform item in newPlayerAnim)
            {
                item.GetComponent<TweenAlpha>().enabled = true;
            }
        }
        /// <summary>
        /// Start runs only once per component, so retGame's visibility comes from IsNewCity at
        /// first start, unlike the checks in OnEnable.
        /// </summary>
        private void Start()
        {
            if (Game.C_PlayerData.City.IsNewCity)
            {
                retGame.gameObject.SetActive(false);
            }
            else
            {
                retGame.gameObject.SetActive(true);
            }
            Screen.orientation = ScreenOrientation.AutoRotation;//设定屏幕旋转方向
            Screen.autorotateToLandscapeLeft = true;//允许往左旋转
            Screen.autorotateToLandscapeRight = true;//允许往右旋转
            Screen.autorotateToPortrait = false;//禁止竖屏（上）
            Screen.autorotateToPortraitUpsideDown = false;//禁止竖屏（下）
        }
    }   
}
