/*
 * Reads SomeProperty and a Developers array from a parsed JSON Hashtable, converting the array to
 * DeveloperInfo entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DevelopersInfo : JsonInterface
{

    public string someProperty;
    public List<DeveloperInfo> developerInfo = new List<DeveloperInfo>();

    public override void FromJson(Hashtable json)
    {
        if (json.Contains("SomeProperty"))
        {
            // ToString accepts any value type, but a null stored value throws.
            someProperty = json["SomeProperty"].ToString();
        }

        if (json.Contains("Developers"))
        {
            // Replaces the whole list rather than appending to it.
            developerInfo = ((ArrayList)json["Developers"]).toList<DeveloperInfo>();
        }
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
