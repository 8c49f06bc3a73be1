// Google Play's store, through its billing.
public class ShopGoogle : ShopBase
{
    /// <summary>
    /// On by default: a successful consumable purchase is consumed at once, so the store lets it be
    /// bought again.
    /// </summary>
    private bool autoConsume = true;

    // The store's price and currency for each product that it lists.
    public override void VerifyProducts(Product[] products)
    {
        foreach (Product p in products)
        {
            // Products with no store price, or not in the listing, keep their values. A listed
            // price goes into externalPrice.quantity, for example 0.99 with currency USD.
            if (p.externalPrice != null && GooglePlayBilling.listing.TryGetValue(p.externalPrice.sku, out var listed))
            {
                p.price_currency = listed.currency;
                p.externalPrice.quantity = listed.price;
            }
        }
    }

    public override void Purchase(Product product)
    {
        // Set before the store is asked, so it stays true even when the purchase fails.
        fireBussinesEvent = true;
        // Needs externalPrice; a product without one throws NullReferenceException here.
        string sku = product.externalPrice.sku;
        int code = GooglePlayBilling.Purchase(sku);
        // Any code other than OK, for example 7 for an item already owned, goes to
        // purchaseFailEvent as decimal text, and the purchase ends.
        if (code != GooglePlayBilling.OK)
        {
            if (purchaseFailEvent != null) purchaseFailEvent(code.ToString());
            return;
        }
        // Non-consumables, and consumables bought while auto-consume is off, stay owned, and
        // RestoreCompleatedPurchase replays them later.
        if (autoConsume && ShopManager.Instance.isConsumable(product))
            GooglePlayBilling.Consume(sku);
        // The event carries the store sku, not the catalogue sku.
        if (purchaseCompleteEvent != null) purchaseCompleteEvent(sku);
    }

    public override void RestoreCompleatedPurchase()
    {
        // Replays purchaseCompleteEvent for every owned store sku, then sends "restored" once,
        // even when nothing is owned.
        foreach (string sku in GooglePlayBilling.Owned())
        {
            if (purchaseCompleteEvent != null) purchaseCompleteEvent(sku);
        }
        if (purchaseRestoreEvent != null) purchaseRestoreEvent("restored");
    }

    public override void AutoConsumeTransAct(bool activate)
    {
        // Affects only later purchases; skus already owned stay owned until ComleteAllTransAction.
        autoConsume = activate;
    }

    // Consumes each owned consumable.
    public override void ComleteAllTransAction()
    {
        foreach (string sku in GooglePlayBilling.Owned())
        {
            // Owned skus with no catalogue product, or with a non-consumable one, are left owned.
            Product p = ShopManager.Instance.FindByExternalSKU(sku);
            if (p != null && ShopManager.Instance.isConsumable(p))
                GooglePlayBilling.Consume(sku);
        }
    }
}
