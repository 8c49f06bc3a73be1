using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine's singletons are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts online, with nothing paid, against the game server's stand-in on a free port.
public abstract class ShopTest
{
    private static readonly int port = StartServer();
    private static ShopManager last;

    protected ShopTest()
    {
        NetworkController.BASE_URL = $"http://localhost:{port}/";
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        GooglePlayBilling.paid = false;
        foreach (string sku in GooglePlayBilling.Owned()) GooglePlayBilling.Consume(sku);
    }

    private static int StartServer()
    {
        TcpListener probe = new(IPAddress.Loopback, 0);
        probe.Start();
        int free = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GameServer.Start(free);
        return free;
    }

    // A shop as a scene makes it: the cache as given, the config set before Awake.
    protected static ShopManager NewShop(string cache = "", string config = null)
    {
        Answered();
        if (last != null) UnityEngine.Object.Destroy(last.gameObject);
        PlayerPrefs.SetString("inventory_cached", cache);
        GameObject gameObject = new();
        gameObject.SetActive(false);
        last = gameObject.AddComponent<ShopManager>();
        if (config != null) last.config = new TextAsset(config);
        gameObject.SetActive(true);
        return last;
    }

    // A shop with the server's catalogue and the store's prices.
    protected static ShopManager Loaded()
    {
        ShopManager shop = NewShop();
        Answered();
        return shop;
    }

    protected static string Message() => ((MessagePopup)PopupStack.Instance.popups.Last()).text;

    // Frames until the server's answers are in.
    protected static void Answered()
    {
        for (int i = 0; i < 500 && Engine.Frame(0) > 0; i++) Thread.Sleep(10);
    }
}
