/*
 * Offers the choices after a battle ends: give up, go back to the log-on scene, or restore the
 * hero by way of an ad. OnEnable decides which ad controls show. The reward runs at once when
 * TryAdsPass succeeds, or later when the Ads channel reports AdsFinish.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class UIGameEndSelet : BaseUIForm
    {


        public Transform Ads_Btn;
        public Transform Ads_Show;

        private void Awake()
        {
            CurrentUIType.UIForms_Type = UIFormType.Fixed;
            CurrentUIType.UIForms_ShowMode = UIFormShowMode.Normal;
            CurrentUIType.UIForm_LucencyType = UIFormLucenyType.Lucecy;
            Game.C_Localization.AllBulitText(gameObject);
            RigisterButtonObjectEvent("Btn_Lose", P =>
            {
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("Lose", "Lose"));
            });

            RigisterButtonObjectEvent("Btn_Return", P =>
            {
                Game.C_Audio.PlaySound("Btn_Back");
                Game.C_Scene.LoadScene(SceneEnum.Logon);
            });
            RigisterButtonObjectEvent("Btn_Ads", P =>
            {
                if (Game.C_GameAds.TryAdsPass())
                {
                    AwardAds();
                }
                else
                    Game.C_GameAds.ShowAds();
                // The counter goes up on every press, whichever path runs, so OnEnable hides
                // Btn_Ads on later showings.
                Game.C_PlayerData.Hero.heroSaveData.m_Ads_Show++;
            });


            // The handler is stored in adsListener so that OnDestroy can remove the same delegate,
            // since a new lambda would not match it.
            Game.C_MsgEvent.AddMsgListener(Enum_EvenKey.Ads, adsListener = P =>
            {
                if (P.Key == "AdsFinish")
                {
                    AwardAds();
                }
                if (P.Key == "AdsSkip")
                {
                    Debug.Log("AdsSkip");
                }
            });

        }

        System.Action<KeyValuesUpdate> adsListener;

        private void OnDestroy()
        {
            Game.C_MsgEvent.RemoveMsgListener(Enum_EvenKey.Ads, adsListener);
        }

        private void OnEnable()
        {
            // Btn_Ads appears only while ads are available and the hero save's counter is still
            // zero.
            if (Game.C_GameAds.TryAds()&& Game.C_PlayerData.Hero.heroSaveData.m_Ads_Show == 0)
            {
                Ads_Btn.gameObject.SetActive(true);
            }
            else
            {
                Ads_Btn.gameObject.SetActive(false);
            }
            if (Game.C_GameAds.TryAdsPass())
            {
                Ads_Show.gameObject.SetActive(false);
            }
            else
            {
                Ads_Show.gameObject.SetActive(true);
            }
        }


        public void AwardAds()
        {
            // Index 1 of List_Player is refilled to HpMax; its bar is redrawn only when one is
            // attached.
            var data = Game.C_TempData.Battle.List_Player[1].M_HeroUnderFireData;
            data.Hp = data.HpMax;
            if (data.HPBar != null)
            {
                data.HPBar.hp = data.Hp;
                data.HPBar.UpdateHp();
            }
            Game.C_UI.CloseUIForms("UIGameEndSelet");
            // Clearing Pause and GameEnd lets the battle resume, after which the PaseShow and
            // BaseHP messages are sent, the latter with _Carp set to 1.
            Game.C_TempData.Battle.Pause = false;
            Game.C_TempData.Battle.GameEnd = false;
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("PaseShow", 0));
            var evenData = new EvenData((int)Enum_BattleEven.BaseHP, 0, 0, Enum_UnitType.Unknown, null);
            evenData._Carp = 1;
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.BattleEven, new KeyValuesUpdate("BattleEven", evenData));
        }
    }

}
