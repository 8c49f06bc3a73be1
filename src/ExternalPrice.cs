/*
 * A product's price in the store, read from a JSON object. quantity holds the price amount,
 * converted from any numeric form.
 */
using System;
using System.Collections;

// The store's sku and its price there.
public class ExternalPrice : JsonInterface
{
    public string sku;
    public float quantity;

    public override void FromJson(Hashtable json)
    {
        sku = (string)json["sku"];
        quantity = Convert.ToSingle(json["quantity"]);
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
