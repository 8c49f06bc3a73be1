// Stand-in for the Unity engine: the members that the game's scripts call, and Engine.Frame, the host's part.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static void DontDestroyOnLoad(Object target) { } // nothing is unloaded here

        /// <summary>
        /// Takes effect at once here, unlike Unity, which destroys an object only after the current
        /// frame's update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                foreach (MonoBehaviour component in gameObject.components)
                {
                    component.Disable();
                    component.destroyed = true;
                }
            obj.destroyed = true;
        }

        static bool IsNull(Object obj) => (object)obj == null || obj.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) && IsNull(b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<MonoBehaviour> components = new();
        bool active = true;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            // As the serializer does: a null public field of a [Serializable] class gets a new instance.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (field.GetValue(component) == null && field.FieldType.IsDefined(typeof(SerializableAttribute), false)
                    && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            components.Add(component);
            if (active) component.Enable();
            return component;
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            foreach (MonoBehaviour component in components.ToArray())
                if (value) component.Enable(); else component.Disable();
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
        bool awake, enabled;

        /// <summary>
        /// Only Awake and OnEnable are sent here; unlike Unity, Start and Update are never called.
        /// </summary>
        internal void Enable()
        {
            if (!awake) { awake = true; Send("Awake"); }
            Send("OnEnable");
            enabled = !destroyed;
        }

        internal void Disable()
        {
            if (enabled) Send("OnDisable");
            enabled = false;
        }

        void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!destroyed && method != null) Engine.Try(() => method.Invoke(this, null) == null);
        }

        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.Stop(routine);
    }

    // The host's part: the engine's clock, and the coroutines that wait on it.
    public static class Engine
    {
        internal static float time;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, object wait)> running = new();

        // One frame: moves the clock on by the seconds given and resumes what is due.
        // Returns how many coroutines still wait on a request.
        public static int Frame(float seconds)
        {
            time += seconds;
            foreach (var entry in running.ToArray())
                if (running.Contains(entry) && Due(entry.wait)) Resume(entry.owner, entry.routine);
            return running.Count(entry => entry.wait is WWW);
        }

        static bool Due(object wait) => wait switch
        {
            WaitForSeconds delay => time >= delay.until,
            WWW request => request.isDone,
            _ => true
        };

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            Stop(routine);
            if (!owner.destroyed && Try(routine.MoveNext)) running.Add((owner, routine, routine.Current));
        }

        internal static void Stop(IEnumerator routine) => running.RemoveAll(entry => entry.routine == routine);

        // As the engine does, an exception in a script is logged and the script's call ends.
        internal static bool Try(Func<bool> step)
        {
            try { return step(); }
            catch (Exception ex) { Debug.LogException(ex is TargetInvocationException ? ex.InnerException : ex); return false; }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Engine.time + seconds; }
    }

    public class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) { this.text = text; }
    }

    public class AudioSource : Object
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; } // no sound device here
    }

    // Kept in memory: nothing is written to the device here.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new();
        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; // the device's state
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new();
        /// <summary>
        /// A repeated name replaces the earlier value here, while Unity's form keeps both.
        /// </summary>
        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    public class WWW
    {
        static readonly HttpClient client = new();
        readonly Task<string> request;

        public WWW(string url, WWWForm form) { request = Post(url, form); }

        static async Task<string> Post(string url, WWWForm form)
        {
            HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
            return await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
        }

        public bool isDone => request.IsCompleted;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
        public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
    }
}
