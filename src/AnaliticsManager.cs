/*
 * Keeps one lazily created instance that forwards purchase data to GameAnalytics as a business
 * event.
 */
using GameAnalyticsSDK.Wrapper;

public class AnaliticsManager
{
    private static AnaliticsManager instance;

    public static AnaliticsManager Instance
    {
        get
        {
            if (instance == null)
                instance = new AnaliticsManager();

            return instance;
        }
    }

    /// <summary>
    /// Reorders the arguments for the wrapper, which takes currency, amount, then item id; cents is
    /// passed as the amount.
    /// </summary>
    public void LogGA_BusinessEvent(string sku, string currency, int cents)
    {
        GA_Wrapper.AddBusinessEvent(currency, cents, sku);
    }
}
