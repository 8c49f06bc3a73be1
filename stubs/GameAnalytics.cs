// Stand-in for the GameAnalytics SDK's wrapper: it logs each event; the analytics service is not reached from here.
using UnityEngine;

namespace GameAnalyticsSDK.Wrapper
{
    public static class GA_Wrapper
    {
        public static void AddBusinessEvent(string currency, int amount, string itemId) =>
            Debug.Log($"GameAnalytics business event: {itemId} {amount} {currency}");

        public static void AddDesignEvent(string eventName) => Debug.Log("GameAnalytics design event: " + eventName);
    }
}
