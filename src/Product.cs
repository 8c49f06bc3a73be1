/*
 * A catalogue entry read from a decoded JSON object: sku, currency, an optional store price,
 * category names and granted items. sku and price_currency are always overwritten and become null
 * when they are absent. The other three fields are replaced only when the JSON has the right
 * shape; otherwise they keep their earlier values.
 */
using System.Collections;
using System.Collections.Generic;

public class Product : JsonInterface
{
    public string sku;
    public string price_currency;
    public ExternalPrice externalPrice;
    public List<string> categories = new List<string>();
    public Item[] items = new Item[0];

    public override void FromJson(Hashtable json)
    {
        sku = (string)json["sku"];
        price_currency = (string)json["price_currency"];
        // The store price is rebuilt only from an object; otherwise the earlier one, which starts
        // as null, stays.
        if (json["externalPrice"] is Hashtable)
        {
            externalPrice = new ExternalPrice();
            externalPrice.FromJson((Hashtable)json["externalPrice"]);
        }
        if (json["categories"] is ArrayList)
        {
            categories = new List<string>();
            // Each category is cast to string, so a non-string element throws
            // InvalidCastException.
            foreach (object category in (ArrayList)json["categories"])
                categories.Add((string)category);
        }
        if (json["items"] is ArrayList)
        {
            // toList drops elements that are not objects.
            items = ((ArrayList)json["items"]).toList<Item>().ToArray();
        }
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
