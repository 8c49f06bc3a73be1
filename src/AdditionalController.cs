/*
 * Keeps one lazily created instance whose purchase handler marks a product as owned by storing the
 * int 1 under its sku in PlayerPrefs.
 */
using UnityEngine;

public class AdditionalController
{
    private static AdditionalController instance;

    public static AdditionalController Instance
    {
        get
        {
            if (instance == null)
                instance = new AdditionalController();

            return instance;
        }
    }

    // The product is owned from now on.
    public void OnPurchaseComplete(Product product)
    {
        PlayerPrefs.SetInt(product.sku, 1);
    }
}
