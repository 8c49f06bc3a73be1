/*
 * An item that a product grants: an sku and an integer quantity, read from JSON whose numbers may
 * come as double.
 */
using System;
using System.Collections;

public class Item : JsonInterface
{
    public string sku;
    public int quantity;

    public override void FromJson(Hashtable json)
    {
        sku = (string)json["sku"];
        quantity = Convert.ToInt32(json["quantity"]);
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
