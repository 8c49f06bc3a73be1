// Stand-in for NGUI: the event delegates that scripts run, and the localized texts.

public class EventDelegate
{
    public delegate void Callback();
    private readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static bool IsValid(List<EventDelegate> list) => list != null && list.Exists(del => del.callback != null);

    public static void Execute(List<EventDelegate> list)
    {
        if (list != null)
            foreach (EventDelegate del in list.ToArray()) del.callback?.Invoke();
    }
}

public static class Localization
{
    private static Dictionary<string, string> texts;

    // The text for the key from Resources/Localization.txt (CSV: KEY,English), the key itself where there is none.
    public static string Get(string key)
    {
        texts ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"))
            .Select(line => line.Split(',', 2)).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
        return texts.GetValueOrDefault(key, key);
    }
}
