using UnityEngine;
using Xunit;

public class ShopManagerTests : ShopTest
{
    private const string Old = "{\"lastUpdate\": 1, \"products\": [{\"sku\": \"old\"}]}";

    [Fact]
    public void StartLoadsTheCatalogueThenFetchesIt()
    {
        int loaded = 0;
        ShopManager shop = NewShop(config: Old);
        shop.productsLoadedEvent.Add(new EventDelegate(() => loaded++));
        Assert.Equal("old", shop.GetCurrentProducts()[0].sku);
        Answered();
        Assert.Equal(7, shop.GetCurrentProducts().Length);
        Assert.Equal(1, loaded);
        Assert.Equal("USD", shop.Find("moves_5").price_currency);
        Assert.Contains("\"lastUpdate\":" + ServerTime, PlayerPrefs.GetString("inventory_cached"));

        // The cache wins over the config; 304 keeps it.
        string cache = "{\"lastUpdate\": " + ServerTime + ", \"products\": [{\"sku\": \"cached\"}]}";
        shop = NewShop(cache, Old);
        Answered();
        Assert.Equal("cached", Assert.Single(shop.GetCurrentProducts()).sku);

        // No answer keeps it.
        NetworkController.BASE_URL += "missing/";
        shop = NewShop(config: Old);
        Answered();
        Assert.Equal("old", Assert.Single(shop.GetCurrentProducts()).sku);
    }

    [Fact]
    public void OfflineStartRetriesEachSecond()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        ShopManager shop = NewShop(config: Old);
        Engine.Frame(1);
        Answered();
        Assert.Single(shop.GetCurrentProducts());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Frame(1);
        Answered();
        Assert.Equal(7, shop.GetCurrentProducts().Length);
    }
}
