/*
 * Copies the Name, LastName and Employment entries of a parsed JSON Hashtable into matching string
 * fields.
 */
using UnityEngine;
using System.Collections;

public class DeveloperInfo : JsonInterface
{

    public string name;
    public string lastName;
    public string employment;

    public override void FromJson(Hashtable json)
    {
        // Absent keys leave fields unchanged; a non-string value makes the cast throw.
        if (json.Contains("Name"))
        {
            name = (string)json["Name"];
        }

        if (json.Contains("LastName"))
        {
            lastName = (string)json["LastName"];
        }

        if (json.Contains("Employment"))
        {
            employment = (string)json["Employment"];
        }
    }

    public override void ToJsonObject(Hashtable json)
    {

    }
}
