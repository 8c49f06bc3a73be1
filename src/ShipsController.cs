/*
 * Keeps one lazily created instance: a completed purchase stores 1 under the product's sku in
 * PlayerPrefs, and a failure or cancel clears the popup blocker with no callback.
 */
using UnityEngine;

public class ShipsController
{
    private static ShipsController instance;

    public static ShipsController Instance
    {
        get
        {
            if (instance == null)
                instance = new ShipsController();

            return instance;
        }
    }

    // The product is owned from now on.
    public void OnPurchaseComplete(Product product)
    {
        PlayerPrefs.SetInt(product.sku, 1);
    }

    public void OnPurchaseFailCancel()
    {
        PopupStack.Instance.HideBlocker(null);
    }
}
