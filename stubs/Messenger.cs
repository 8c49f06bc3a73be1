// Stand-in for the Messenger script: events by name, broadcast to their listeners.

public delegate void Callback<T, U>(T arg1, U arg2);

public static class Messenger
{
    private static readonly Dictionary<string, Delegate> listeners = new();

    public static void AddListener<T, U>(string eventType, Callback<T, U> handler) =>
        listeners[eventType] = Delegate.Combine(listeners.GetValueOrDefault(eventType), handler);

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2) =>
        (listeners.GetValueOrDefault(eventType) as Callback<T, U>)?.Invoke(arg1, arg2);
}
