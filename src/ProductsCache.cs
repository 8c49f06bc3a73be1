/*
 * The cached catalogue with its lastUpdate time, read from JSON. A missing lastUpdate reads as 0,
 * and products are replaced only when the JSON holds an array.
 */
using System;
using System.Collections;

[Serializable]
public class ProductsCache : JsonInterface
{
    public int lastUpdate;
    public Product[] products = new Product[0];

    public override void FromJson(Hashtable json)
    {
        lastUpdate = Convert.ToInt32(json["lastUpdate"]);
        if (json["products"] is ArrayList)
        {
            products = ((ArrayList)json["products"]).toList<Product>().ToArray();
        }
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
