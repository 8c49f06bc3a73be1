/*
 * Keeps one lazily created instance that handles store results: a bought product is marked as
 * owned in PlayerPrefs, and a cancel or failure lowers the popup blocker.
 */
using UnityEngine;

public class PlayersController
{
    private static PlayersController instance;

    public static PlayersController Instance
    {
        get
        {
            if (instance == null)
                instance = new PlayersController();

            return instance;
        }
    }

    // The product is owned from now on.
    public void OnPurchaseComplete(Product product)
    {
        PlayerPrefs.SetInt(product.sku, 1);
    }

    /// <summary>
    /// Passes no callback, so HideBlocker only clears the flag.
    /// </summary>
    public void OnCancelFaildePurchase()
    {
        PopupStack.Instance.HideBlocker(null);
    }
}
