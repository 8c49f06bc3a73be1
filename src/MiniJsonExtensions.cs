/*
 * Turns JSON into JsonInterface objects. A string is decoded by MiniJSON and handed to one new
 * instance, while an ArrayList yields one instance per object element.
 */
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions
{
    public static T toObject<T>(string json) where T : JsonInterface, new()
    {
        T obj = new T();
        // Text that decodes to an array fails this cast, and text that decodes to null reaches
        // FromJson as null.
        obj.FromJson((Hashtable)MiniJSON.jsonDecode(json));
        return obj;
    }

    // A T from each Hashtable of the list.
    public static List<T> toList<T>(this ArrayList list) where T : JsonInterface, new()
    {
        List<T> result = new List<T>();
        foreach (object json in list)
        {
            // Non-object elements, null included, are skipped, so the result can be shorter than
            // the list.
            if (json is Hashtable)
            {
                T obj = new T();
                obj.FromJson((Hashtable)json);
                result.Add(obj);
            }
        }
        return result;
    }
}
