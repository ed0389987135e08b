// Stand-in for the Unity engine's core: objects, components, the frame loop and the small value types that the
// scripts under src/ and the example call. Engine is no Unity API: it is the player loop that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static List<GameObject> doomed = new List<GameObject>();
        public static bool quit;

        // The components of the objects that are active in the scene.
        internal static IEnumerable<Component> Live => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);

        // A new start: an empty scene, PlayerPrefs read again from their file.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            quit = false;
            Time.timeScale = 1f;
            PlayerPrefs.prefs = null;
        }

        public static void Frame(KeyCode? key = null)
        {
            Input.key = key;
            var due = routines.ToList();
            var live = Live.OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live)
            {
                b.Call("Update");
            }
            foreach (var r in due)
            {
                (r.routine.Current as WWW)?.Wait();
                if (!objects.Contains(r.owner.gameObject) || !r.routine.MoveNext())
                {
                    routines.Remove(r);
                }
            }
            objects.RemoveAll(doomed.Contains);
            doomed.Clear();
            Input.key = null;
            Time.frameCount++;
        }
    }

    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        public static T FindObjectOfType<T>() => Engine.Live.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);
        /// <summary>
        /// Moves along world axes here and ignores rotation, unlike Unity, whose Translate by
        /// default moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this, parent = parent?.transform };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.routines.Add((this, routine));
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3();

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.05 seconds per frame, unaffected by timeScale, unlike Unity, where deltaTime
        /// is the measured frame time scaled by timeScale.
        /// </summary>
        public static float deltaTime = 0.05f;
        public static float timeScale = 1f;
        public static int frameCount;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? key;
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    // Kept in PlayerPrefs.txt in the working directory, key=value a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        internal static Dictionary<string, int> prefs;

        static Dictionary<string, int> All => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => All.ContainsKey(key);
        public static int GetInt(string key) => All.TryGetValue(key, out var v) ? v : 0;

        /// <summary>
        /// Each change rewrites PlayerPrefs.txt at once, unlike Unity, which keeps changes in
        /// memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            if (HasKey(key) && GetInt(key) == value)
            {
                return;
            }
            All[key] = value;
            File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public enum TextureFormat { DXT1 }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { rect = rect };
    }

    public class AsyncOperation
    {
        readonly int start = Time.frameCount;
        /// <summary>
        /// Progress follows only the frames since creation: 0.3 per frame, capped at 0.9, and done
        /// after four frames, unlike Unity, where both follow the loading work.
        /// </summary>
        public float progress => Math.Min(0.9f, (Time.frameCount - start) * 0.3f);
        public bool isDone => Time.frameCount - start > 3;
    }
}
