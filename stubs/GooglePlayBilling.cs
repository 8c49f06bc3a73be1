// Stand-in for Google Play's billing: the store's listing, the skus the player owns, and the store's answer to a
// purchase. No payment can be made here: a purchase answers BILLING_UNAVAILABLE unless a test's own call sets paid.

public static class GooglePlayBilling
{
    public const int OK = 0, BILLING_UNAVAILABLE = 3, ITEM_UNAVAILABLE = 4, ITEM_ALREADY_OWNED = 7;

    // The store's listing: store sku, price, currency.
    public static readonly Dictionary<string, (float price, string currency)> listing = new()
    {
        ["com.puzzle.moves5"] = (0.99f, "USD"),
        ["com.puzzle.time10"] = (0.99f, "USD"),
        ["com.puzzle.energy"] = (1.99f, "USD"),
        ["com.puzzle.ship_falcon"] = (2.99f, "USD"),
        ["com.puzzle.char_robot"] = (1.99f, "USD"),
        ["com.puzzle.remove_ads"] = (3.99f, "USD")
    };

    public static bool paid;
    private static readonly HashSet<string> owned = new();

    public static int Purchase(string sku)
    {
        if (owned.Contains(sku)) return ITEM_ALREADY_OWNED;
        if (!paid) return BILLING_UNAVAILABLE;
        if (!listing.ContainsKey(sku)) return ITEM_UNAVAILABLE;
        owned.Add(sku);
        return OK;
    }

    public static string[] Owned() => owned.ToArray();

    public static void Consume(string sku) => owned.Remove(sku);
}
