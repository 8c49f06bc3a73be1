/*
 * Base for types that fill themselves from a decoded JSON Hashtable.
 */
using System.Collections;

public abstract class JsonInterface
{
    public abstract void FromJson(Hashtable json);

    public abstract void ToJsonObject(Hashtable json);
}
