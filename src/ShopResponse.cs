/*
 * The server's answer to a shop request: status code, message, error code, catalogue time and
 * products. Missing numbers read as 0 through Convert, so an answer that holds only a code leaves
 * products empty.
 */
using System;
using System.Collections;

public class ShopResponse : JsonInterface
{
    public int code;
    public string message;
    public int error_code;
    public int time;
    public Product[] products = new Product[0];

    public override void FromJson(Hashtable json)
    {
        code = Convert.ToInt32(json["code"]);
        message = (string)json["message"];
        error_code = Convert.ToInt32(json["error_code"]);
        time = Convert.ToInt32(json["time"]);
        if (json["products"] is ArrayList)
        {
            products = ((ArrayList)json["products"]).toList<Product>().ToArray();
        }
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
