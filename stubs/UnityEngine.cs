// Stand-in for the Unity engine (UnityEngine), which no registry serves and which is not rebuilt here:
// objects, components, the player loop (Awake, Start, Update, coroutines on the loop's own clock),
// Resources read from JSON and PNG files beside the build, and PlayerPrefs kept in a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            Engine.components.OfType<T>().Where(o => includeInactive || (o as Component).gameObject.activeInHierarchy).ToArray();

        /// <summary>Copies a GameObject with its children and components; references inside the copy point at the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var root = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            foreach (var go in root.Hierarchy())
            {
                // The copies keep the original names in this stub, unlike Unity, which adds
                // "(Clone)" to the new root's name.
                map[go] = go.MemberwiseClone();
                foreach (var c in go.components) map[c] = c.MemberwiseClone();
            }
            foreach (var clone in map.Values)
                for (var type = clone.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, Copy(field.GetValue(clone), map));
            var rootClone = (GameObject)map[root];
            rootClone.transform.parent = null;
            foreach (var go in rootClone.Hierarchy())
                foreach (var c in go.components) Engine.Add(c);
            return (T)map[original];
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out var clone)) return clone;
            if (value is UnityEvent) return new UnityEvent();
            if (value is IList list)
            {
                var copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType(), list);
                for (var i = 0; i < list.Count; i++) copy[i] = Copy(list[i], map);
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            Engine.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        internal IEnumerable<GameObject> Hierarchy() =>
            new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Hierarchy()));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Vector3 localScale = Vector3.one;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield now, then on the player loop.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var until = 0f;
            Func<bool> step = () =>
            {
                if (Engine.time < until) return true;
                if (!routine.MoveNext()) return false;
                // Any yielded value other than WaitForSeconds, including a nested IEnumerator,
                // waits just one frame in this stub; Unity waits for a nested routine to finish.
                until = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0f;
                return true;
            };
            // The routine keeps stepping after its object is deactivated; only DOKill or NewWorld
            // drops it. Unity stops a MonoBehaviour's coroutines when its GameObject is
            // deactivated.
            if (step()) Engine.tasks.Add((this, step));
        }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The player loop: one world of components, stepped a frame at a time.</summary>
    public static class Engine
    {
        internal static List<Component> components = new List<Component>();
        internal static List<(object owner, Func<bool> step)> tasks = new List<(object, Func<bool>)>();
        internal static float time;
        internal static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

        /// <summary>Destroys every object of the old world and forgets its coroutines, tweens and scene listeners.</summary>
        public static void NewWorld()
        {
            foreach (var c in components) c.destroyed = c.gameObject.destroyed = true;
            components.Clear();
            tasks.Clear();
            SceneManager.sceneLoaded = null;
        }

        internal static void Add(Component component)
        {
            components.Add(component);
            if (component is MonoBehaviour behaviour) behaviour.started = false;
            // Awake runs as soon as the component is added, even on an inactive object, unlike
            // Unity, which waits until the object is first active.
            Call(component, "Awake");
        }

        public static void Frame()
        {
            var live = components.OfType<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in live.Where(b => !b.destroyed)) Call(b, "Update");
            time += deltaTime;
            foreach (var task in tasks.ToList())
                if (tasks.Contains(task) && !task.step()) tasks.Remove(task);
        }

        /// <summary>Runs frames until no coroutine or tween waits (at most ten minutes of game time).</summary>
        public static void RunUntilIdle()
        {
            var frames = 0;
            do Frame(); while (tasks.Count > 0 && ++frames < 36000);
        }

        static void Call(object target, string method)
        {
            try { target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.json, whose "class" names the asset's class; a Sprite is Resources/&lt;path&gt;.png.</summary>
        public static Object Load(string path, Type type)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // The Sprite found here carries only the file's name and no image data.
            if (type == typeof(Sprite))
                return File.Exists(file + ".png") ? new Sprite { name = Path.GetFileName(path) } : null;
            if (!File.Exists(file + ".json"))
                return null;
            var asset = JObject.Parse(File.ReadAllText(file + ".json"));
            var assetType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType((string)asset["class"])).First(t => t != null);
            return type.IsAssignableFrom(assetType) ? (Object)asset.ToObject(assetType) : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the prefs are kept in: PREFS_FILE, else prefs.json in the working folder.</summary>
        public static string file = Environment.GetEnvironmentVariable("PREFS_FILE") ?? "prefs.json";
        static string loadedFile;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFile != file)
                {
                    loadedFile = file;
                    values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        /// <summary>
        /// Nothing reaches the file until Save runs, unlike Unity, which also saves prefs when the
        /// application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(file, JsonConvert.SerializeObject(Values));
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        bool playing;

        /// <summary>The speaker's stand-in: a line for each clip started or stopped.</summary>
        void Say(string what) => Console.WriteLine("audio: {0} {1}", what, clip?.name);
        public void Play() { playing = true; Say("play"); }
        public void Stop() { if (playing) Say("stop"); playing = false; }
        public void Pause() => Say("pause");
        public void UnPause() => Say("unpause");
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 one => new Vector3(1f, 1f, 1f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
