using UnityEngine.Advertisements;

namespace WELRINOR
{
    public class GameAds
    {
        /// <summary>True when the ad-removal purchase (hero save id 8) is owned.</summary>
        public bool TryAdsPass()
        {
            return Tools.TryHeroSaveid(8);
        }

        public bool TryAds()
        {
            return Advertisement.IsReady();
        }

        /// <summary>Plays an ad and sends Ads "AdsFinish" when it was watched to the end, "AdsSkip" when not.</summary>
        public void ShowAds()
        {
            Advertisement.Show(finished => Game.C_MsgEvent.SendMessage(Enum_EvenKey.Ads, new KeyValuesUpdate(finished ? "AdsFinish" : "AdsSkip", 0)));
        }
    }
}
