/*
 * Startup point: Awake fills the static manager fields, so any other code reaches the managers
 * through Game, and then enters the log-on scene. SetData reads SaveSet while it is constructed.
 */
using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// The start object: its Awake makes the managers, reads the tables and the saves, then loads the log-on scene.
    /// </summary>
    public class Game : MonoBehaviour
    {
        public static int GameMod;
        public static UIManager C_UI;
        public static AudioManager C_Audio;
        public static LocalizationManager C_Localization;
        public static MsgEventManager C_MsgEvent;
        public static PlayerDataManager C_PlayerData;
        public static CfgDataManager C_CfgData;
        public static SceneManager C_Scene;
        public static GameAds C_GameAds;
        public static TempDataManager C_TempData;
        public static SetData C_SetData;

        void Awake()
        {
            C_MsgEvent = new MsgEventManager();
            C_Audio = new AudioManager();
            C_CfgData = new CfgDataManager();
            C_Localization = new LocalizationManager();
            C_UI = new UIManager();
            C_Scene = new SceneManager();
            C_GameAds = new GameAds();
            C_TempData = new TempDataManager();
            C_SetData = new SetData();
            // Made after the other managers; its constructor loads or creates every save part.
            C_PlayerData = new PlayerDataManager();
            // Must come after C_UI is set, because LoadScene first calls C_UI.DestroyAllUIForms.
            C_Scene.LoadScene(SceneEnum.Logon);
        }
    }
}
