using UnityEngine;
using Xunit;

public class ShopManagerTests : ShopTest
{
    /// <summary>
    /// A one-product config: moves_5 has a store sku but no price, so its label is N/A until prices
    /// are verified.
    /// </summary>
    private const string Old = "{\"lastUpdate\": 1, \"products\": [{\"sku\": \"moves_5\", \"externalPrice\": {\"sku\": \"com.puzzle.moves5\"}}]}";
    /// <summary>
    /// The message the shop shows when it will not reach the store: offline, or before store prices
    /// are known.
    /// </summary>
    private const string NoAccess = "No connection to the store. Try again later.";

    [Fact]
    public void StartLoadsTheCatalogueThenFetchesIt()
    {
        int loaded = 0;
        ShopManager shop = NewShop(config: Old);
        shop.productsLoadedEvent.Add(new EventDelegate(() => loaded++));
        // Before any answer only the config's single product exists. Once the server answers there
        // are 7 products, productsLoadedEvent has run once, and moves_5 has its currency from the
        // store listing.
        Assert.Single(shop.GetCurrentProducts());
        Answered();
        Assert.Equal(7, shop.GetCurrentProducts().Length);
        Assert.Equal(1, loaded);
        Assert.Equal("USD", shop.Find("moves_5").price_currency);

        // The cache wins over the config, read back whole; 304 keeps it.
        shop = NewShop(PlayerPrefs.GetString("inventory_cached").Replace("moves_5", "moves_cached"), Old);
        Answered();
        Assert.Equal(7, shop.GetCurrentProducts().Length);
        Assert.Equal(5, shop.Find("moves_cached").items[0].quantity);

        // No answer keeps it.
        NetworkController.BASE_URL += "missing/";
        shop = NewShop(config: Old);
        Answered();
        Assert.Single(shop.GetCurrentProducts());
    }

    [Fact]
    public void OfflineStartRetriesEachSecond()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        ShopManager shop = NewShop(config: Old);
        // A 1-second frame while unreachable loads nothing. After reachability returns, the next
        // 1-second frame lets the retry reach the server and load all 7 products.
        Engine.Frame(1);
        Answered();
        Assert.Single(shop.GetCurrentProducts());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Frame(1);
        Answered();
        Assert.Equal(7, shop.GetCurrentProducts().Length);
    }

    [Fact]
    public void CatalogueQueries()
    {
        ShopManager shop = Loaded();
        Assert.Equal("time_10", shop.Find("time_10").sku);
        Assert.Null(shop.Find(""));
        // The same product is found by catalogue sku and by store sku. moves_gift has no store
        // sku, so the store lookup misses it.
        Assert.Same(shop.Find("ship_falcon"), shop.FindByExternalSKU("com.puzzle.ship_falcon"));
        Assert.Null(shop.FindByExternalSKU("moves_gift"));
        Assert.Equal(new[] { "moves_5", "time_10", "moves_gift" }, shop.GetProductsByCategory("boosters").Select(p => p.sku));
    }

    [Fact]
    public void PriceLabelNeedsTheStorePrice()
    {
        ShopManager shop = Loaded();
        // The label is the store price and currency joined by a space. moves_gift has no store
        // price and an unknown sku has no product, and both give N/A.
        Assert.Equal("0.99 USD", shop.GetPriceBySku("moves_5"));
        Assert.Equal("N/A", shop.GetPriceBySku("moves_gift"));
        Assert.Equal("N/A", shop.GetPriceBySku("unknown"));
    }

    [Fact]
    public void StorePricesAreAskedFor()
    {
        // The catalogue request now fails, so only the unpriced config product exists.
        NetworkController.BASE_URL += "missing/";
        ShopManager shop = NewShop(config: Old);
        Answered();
        Assert.Equal("N/A", shop.GetPriceBySku("moves_5"));
        GooglePlayBilling.paid = true;
        // Even with payment possible, buying before prices are verified shows NoAccess, and
        // nothing becomes owned.
        shop.Purchase(shop.Find("moves_5"));
        Assert.Equal(NoAccess, Message());
        Assert.Empty(GooglePlayBilling.Owned());
        // Three routes fill the price: VerifyProductsStart, OnVerifyProducts on a fresh shop, and
        // RefreshProductPrice, which also fetches the catalogue again once the URL is restored.
        shop.VerifyProductsStart();
        Assert.Equal("0.99 USD", shop.GetPriceBySku("moves_5"));

        shop = NewShop(config: Old);
        shop.OnVerifyProducts();
        Assert.Equal("0.99 USD", shop.GetPriceBySku("moves_5"));

        shop = NewShop(config: Old);
        NetworkController.BASE_URL = NetworkController.BASE_URL.Replace("missing/", "");
        shop.RefreshProductPrice();
        Answered();
        Assert.Equal(7, shop.GetCurrentProducts().Length);
    }

    [Fact]
    public void PurchaseOfStoreInternalAndNullProducts()
    {
        ShopManager shop = Loaded();
        LevelData level = GameController.Instance.levelData;
        int failed = 0, moves = level.finishLevelUnderNSteps;
        shop.onFailPurchase.Add(new EventDelegate(() => failed++));

        // Across the null, offline and unpaid attempts, onFailPurchase fires once in all, the
        // blocker ends down and no moves are granted.
        shop.Purchase(null);
        Application.internetReachability = NetworkReachability.NotReachable;
        shop.Purchase(shop.Find("moves_5"));
        Assert.Equal(NoAccess, Message());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        shop.Purchase(shop.Find("moves_5"));
        Assert.Equal(1, failed);
        Assert.False(PopupStack.Instance.blocker);
        Assert.Equal(moves, level.finishLevelUnderNSteps);

        GooglePlayBilling.paid = true;
        shop.Purchase(shop.Find("moves_5"));
        Assert.Equal(moves + 5, level.finishLevelUnderNSteps);
        GooglePlayBilling.paid = false;
        // moves_gift has no store price, so it succeeds with payment off and adds 3 moves, which
        // takes the total from 5 to 8 above the start.
        shop.Purchase(shop.Find("moves_gift"));
        Assert.Equal(moves + 8, level.finishLevelUnderNSteps);
    }

    [Fact]
    public void CompletedPurchasesGrantWhatWasBought()
    {
        ShopManager shop = Loaded();
        // A fresh source, so isPlaying shows that the purchase played the effect.
        shop.purchasedEffect = new AudioSource();
        GooglePlayBilling.paid = true;
        LevelData level = GameController.Instance.levelData;
        // With both limits at 0, CheckBurn would mark the level burned; after the grant of 5 moves
        // it is not.
        level.finishLevelUnderNSteps = level.finishLevelUnderNSeconds = 0;
        Product purchased = null;
        ShopManager.ProductPurchasedAction onPurchased = p => purchased = p;
        // The handler is subscribed to a static event and is removed at the end of the test.
        ShopManager.OnProductPurchased += onPurchased;

        shop.Purchase(shop.Find("moves_5"));
        Assert.Equal(5, level.finishLevelUnderNSteps);
        Assert.False(GameController.Instance.burned);
        Assert.Equal("+5 moves", AnimatedText.Instance.texts.Last());
        Assert.True(shop.purchasedEffect.isPlaying);
        Assert.Same(shop.Find("moves_5"), purchased);

        level.finishLevelUnderNSteps = 0;
        shop.Purchase(shop.Find("time_10"));
        Assert.Equal(11, level.finishLevelUnderNSeconds);
        Assert.Equal("+10 seconds", AnimatedText.Instance.texts.Last());
        // One 1-second frame ends Countdown's wait, which takes one second off: 11 becomes 10.
        Engine.Frame(1);
        Assert.Equal(10, level.finishLevelUnderNSeconds);

        EnergySystem.Instance.currentEnergy = 0;
        PopupStack.Instance.popups.Add(new EnergyRefillPopup());
        // The refill fills energy to GameSettings.maxEnergy, closes the open EnergyRefillPopup and
        // shows a message.
        shop.Purchase(shop.Find("bozon_refill"));
        Assert.Equal(GameSettings.maxEnergy, EnergySystem.Instance.currentEnergy);
        Assert.DoesNotContain(PopupStack.Instance.popups, p => p is EnergyRefillPopup);
        Assert.Equal("Energy refilled!", Message());

        // Each of these products is marked with 1 under its catalogue sku in PlayerPrefs.
        foreach (string sku in new[] { "ship_falcon", "char_robot", "remove_ads" })
        {
            shop.Purchase(shop.Find(sku));
            Assert.Equal(1, PlayerPrefs.GetInt(sku));
        }
        ShopManager.OnProductPurchased -= onPurchased;
    }

    [Fact]
    public void RestoreGrantsTheOwnedAgain()
    {
        ShopManager shop = Loaded();
        Application.internetReachability = NetworkReachability.NotReachable;
        shop.RestorePurchase();
        Assert.Equal(NoAccess, Message());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        GooglePlayBilling.paid = true;
        // ship_falcon stays owned in the store, so after its flag is cleared, a restore sets it
        // back to 1.
        shop.Purchase(shop.Find("ship_falcon"));
        PlayerPrefs.SetInt("ship_falcon", 0);
        shop.RestorePurchase();
        Assert.Equal(1, PlayerPrefs.GetInt("ship_falcon"));
        PopupStack.Instance.popups.Clear();
        // With the popups cleared, one frame of restoreTimeOut seconds makes the shop show that
        // there is nothing to restore.
        Engine.Frame(GameSettings.restoreTimeOut);
        Assert.Equal("There are no purchases to restore.", Message());

        // Already owned: the store answers 7 and a restore starts.
        PlayerPrefs.SetInt("ship_falcon", 0);
        shop.Purchase(shop.Find("ship_falcon"));
        Assert.Equal(1, PlayerPrefs.GetInt("ship_falcon"));
    }

    [Fact]
    public void ConsumablesAreConsumedAutomaticallyOrByForce()
    {
        ShopManager shop = Loaded();
        GooglePlayBilling.paid = true;
        // With auto-consume off, both purchases stay owned; the forced pass then consumes only the
        // consumable's store sku and leaves the ship.
        shop.AutoConsumeTransactin(false);
        shop.Purchase(shop.Find("moves_5"));
        shop.Purchase(shop.Find("ship_falcon"));
        Assert.Equal(2, GooglePlayBilling.Owned().Length);
        shop.AutoConsumeTransactinForce();
        Assert.Equal(new[] { "com.puzzle.ship_falcon" }, GooglePlayBilling.Owned());

        shop.AutoConsumeTransactin(true);
        // With auto-consume back on, time_10 is consumed at once, so only the ship remains owned.
        shop.Purchase(shop.Find("time_10"));
        Assert.Single(GooglePlayBilling.Owned());
    }
}
