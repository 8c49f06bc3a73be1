using UnityEngine;

// Sells the products that have no store price: they cost no store money, so a purchase completes at once.
public class ShopInternal : MonoBehaviour
{
    public ShopBase.Callback purchaseCompleteEvent;

    public void Purchase(Product product, bool restore)
    {
        if (purchaseCompleteEvent != null) purchaseCompleteEvent(product.sku);
    }
}
