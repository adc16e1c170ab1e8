// Stand-in for the Unity engine: the frame loop, script messages, coroutines and the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<(GameObject target, float delay)> destroyQueue = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Only Start and Update are called here, while Unity would also call Awake, OnEnable and
        /// its other messages.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (Component component in Active<Component>())
            {
                if (!component.started)
                {
                    component.started = true;
                    if (component is MonoBehaviour behaviour && Call(behaviour, "Start") is IEnumerator routine)
                    {
                        StartCoroutine(behaviour, routine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (behaviour.started && behaviour.enabled)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                routine.wait -= Time.deltaTime;
                if (!routine.owner || routine.wait <= 0f && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
            foreach (Animator animator in Active<Animator>())
            {
                animator.Step(Time.deltaTime);
            }
            Physics.Step(Time.deltaTime);
            var pending = new List<(GameObject, float)>();
            foreach (var (target, delay) in destroyQueue)
            {
                if (delay - Time.deltaTime <= 0f)
                {
                    Remove(target);
                }
                else
                {
                    pending.Add((target, delay - Time.deltaTime));
                }
            }
            destroyQueue = pending;
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Remove(gameObject);
            }
            destroyQueue.Clear();
            routines.Clear();
            Physics.Reset();
            Time.timeScale = 1f;
            Input.acceleration = new Vector3();
            Input.heldKeys.Clear();
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
        }

        internal static List<T> Active<T>()
        {
            var found = new List<T>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    found.AddRange(gameObject.components.OfType<T>());
                }
            }
            return found;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
            routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0f;
            return true;
        }

        internal static void Send(GameObject target, string method, object argument = null)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Call(behaviour, method, argument);
            }
        }

        static object Call(MonoBehaviour behaviour, string method, object argument = null)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                Type[] parameters = argument == null ? Type.EmptyTypes : new[] { argument.GetType() };
                for (Type declaring = type; info == null && declaring != typeof(MonoBehaviour); declaring = declaring.BaseType)
                {
                    info = declaring.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                }
                methods[(type, method)] = info;
            }
            try
            {
                return info?.Invoke(behaviour, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
                return null;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Holds just three keys, where Unity's KeyCode has many.
    /// </summary>
    public enum KeyCode
    {
        Home,
        Escape,
        Menu
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        /// <summary>
        /// True only for keys a caller put in heldKeys, not for keys read from a device as in
        /// Unity.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft
    }

    public static class Screen
    {
        public static bool autorotateToPortrait = true;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting and keeps running, whereas a Unity player closes.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        /// <summary>
        /// The maximum is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        /// <summary>
        /// An unknown name is added here and gets the next index, where Unity returns -1 for a
        /// layer that is not defined.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }
    }

    /// <summary>
    /// Values are kept as key=value lines in a text file in the working directory and rewritten on
    /// every Set, unlike Unity's platform store.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FilePath = "PlayerPrefs.txt";

        static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int split = line.IndexOf('=');
                    values[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            return values;
        }

        static void Save(string key, string value)
        {
            Dictionary<string, string> values = Load();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static bool HasKey(string key)
        {
            return Load().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Load().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        public static string GetString(string key)
        {
            return Load().TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetInt(string key, int value)
        {
            Save(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Save(key, value);
        }
    }
}
