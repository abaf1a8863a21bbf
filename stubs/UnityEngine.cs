// Stand-in for the engine (namespaces UnityEngine and UnityEngine.UI): only the members that src/
// calls, keeping the engine rules that the scripts rest on. It runs nothing by itself; the host in
// example/ loads the scenes, calls the scripts and moves time.
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>
        /// The objects of the loaded scene; the host empties it on a load.
        /// </summary>
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        class Pending
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        static readonly List<Pending> invokes = new List<Pending>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Pending { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        /// <summary>
        /// Called by the host once a frame: runs what is due on scaled time, and drops the invokes
        /// of behaviours that are no longer in the loaded scene.
        /// </summary>
        public static void RunDueInvokes()
        {
            invokes.RemoveAll(p => !GameObject.scene.Contains(p.target.gameObject));
            // Frames move time in float steps, so a due time that a step only just misses counts.
            foreach (Pending p in invokes.Where(p => p.due <= Time.time + 0.001f).ToList())
            {
                if (p.rate > 0) p.due += p.rate; else invokes.Remove(p);
                p.target.GetType().GetMethod(p.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(p.target, null);
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class AudioSource : Component
    {
        public bool mute;
        /// <summary>
        /// Played by the host when its scene loads.
        /// </summary>
        public bool playOnAwake;

        public void Play()
        {
            Debug.Log(gameObject.name + " plays" + (mute ? ", muted" : ""));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Sprite
    {
        public string name;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public static class Time
    {
        /// <summary>
        /// Scaled seconds since the start, moved only by the host's frames.
        /// </summary>
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>
        /// The key that the host presses for the current frame, if any.
        /// </summary>
        public static KeyCode? pressed;

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed == key;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Scene names in build order, set by the host.
        /// </summary>
        public static string[] levels = { };
        public static int loadedLevel;
        /// <summary>
        /// The build index to load at the end of the current frame, or -1.
        /// </summary>
        public static int levelToLoad = -1;
        public static bool quitting;

        public static string loadedLevelName { get { return levels[loadedLevel]; } }

        public static void LoadLevel(string name)
        {
            LoadLevel(Array.IndexOf(levels, name));
        }

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void Quit()
        {
            Debug.Log("quit");
            quitting = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open url " + url);
        }
    }

    /// <summary>
    /// Kept in memory for the run; a missing key reads 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("vibrate");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Text : Component
    {
        public string text;
    }
}
