// Stand-ins for the ad and billing services, which are not rebuilt here.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Advertisements
{
    /// <summary>The ad service: an ad is always ready, and a shown ad is watched to the end or skipped as the player's --ads says.</summary>
    public static class Advertisement
    {
        public static bool WatchToEnd = true;
        public static bool IsReady() => true;
        public static void Show(System.Action<bool> finished)
        {
            Debug.Log("ad shown, " + (WatchToEnd ? "watched" : "skipped"));
            finished(WatchToEnd);
        }
    }
}

namespace UnityEngine.Purchasing
{
    /// <summary>A buy button of the store: the store answers unpaid, so a click runs onPurchaseFailed.
    /// Paid is for tests alone.</summary>
    public class IAPButton : MonoBehaviour
    {
        public static bool Paid;
        public string productId;
        public UnityEvent onPurchaseComplete = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();

        void Start() => GetComponent<Button>().onClick.AddListener(() =>
        {
            Debug.Log("store: " + productId + (Paid ? " paid" : " not paid"));
            (Paid ? onPurchaseComplete : onPurchaseFailed).Invoke();
        });
    }
}
