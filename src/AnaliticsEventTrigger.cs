/*
 * A component that sends its configured eventName to GameAnalytics as a design event.
 */
using GameAnalyticsSDK.Wrapper;
using UnityEngine;

public class AnaliticsEventTrigger : MonoBehaviour
{
    public string eventName;

    public void TriggerEvent()
    {
        GA_Wrapper.AddDesignEvent(eventName);
    }
}
