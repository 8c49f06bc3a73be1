// Stand-in for MiniJSON, handing on to Newtonsoft.Json: objects decode to Hashtable, arrays to ArrayList,
// numbers to double; encoding writes an object's public fields.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class MiniJSON
{
    private static readonly JsonSerializerSettings settings = new() { DateParseHandling = DateParseHandling.None };

    public static string jsonEncode(object json) => JsonConvert.SerializeObject(json);

    // null where the text is not JSON.
    public static object jsonDecode(string json)
    {
        try { return Decode(JsonConvert.DeserializeObject<JToken>(json, settings)); }
        catch (JsonException) { return null; }
    }

    private static object Decode(JToken token)
    {
        switch (token)
        {
            case JObject obj:
                Hashtable table = new();
                foreach (JProperty property in obj.Properties()) table[property.Name] = Decode(property.Value);
                return table;
            case JArray array:
                return new ArrayList(array.Select(Decode).ToList());
            case JValue value when value.Type is JTokenType.Integer or JTokenType.Float:
                return (double)value;
            default:
                return (token as JValue)?.Value;
        }
    }
}
