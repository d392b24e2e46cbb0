// Stand-in for the Unity engine: only the members the game's scripts call, written from those
// callers. No physics, rendering or sound: the host (example/) builds the scenes, runs the frames
// of Engine below and sets the input; trigger contacts come from the host too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop Unity runs: the host registers a builder for each scene and calls Frame once a
    /// frame.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static string scene, nextScene;
        static double time;

        /// <summary>Calls a method by name, private ones too, as Unity calls Start, Update and messages.</summary>
        public static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
            }
        }

        /// <summary>Runs one frame; input events (button presses, trigger contacts) come after the Starts.</summary>
        public static void Frame(Action events = null)
        {
            Starts();
            events?.Invoke();
            foreach (MonoBehaviour b in Behaviours())
            {
                // One activated during this frame gets its Start first, in the next frame.
                if (b.started && b.gameObject.activeSelf) Call(b, "Update");
            }
            time += Time.deltaTime;
            foreach (var r in routines.Where(r => r.at <= time).ToList())
            {
                routines.Remove(r);
                if (Objects.Contains(r.owner.gameObject)) Step(r.owner, r.routine);
            }
            foreach (Object o in doomed)
            {
                if (o is GameObject g) Objects.Remove(g);
                else if (o is Component c) c.gameObject.components.Remove(c);
            }
            doomed.Clear();
            Input.keyDown = null;
            if (nextScene != null)
            {
                scene = nextScene;
                nextScene = null;
                Objects.Clear();
                routines.Clear();
                Console.WriteLine("Scene: " + scene);
                Scenes[scene]();
                Starts();
            }
        }

        static void Starts()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }
    }

    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).ToArray();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            foreach (Component c in original.components.Skip(1)) clone.components.Add(c.CopyTo(clone));
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            return clone;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Matches the name alone; Unity's GameObject.Find also takes a "/"-separated path
            // through the hierarchy.
            return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName, object value)
        {
            // A missing method is skipped silently here, while Unity's SendMessage by default logs
            // an error when no component receives it.
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Moves along the object's own axes, turned by its rotation about z.</summary>
        public void Translate(float x, float y, float z)
        {
            double a = rotation.z * Math.PI / 180;
            position = new Vector3(position.x + (float)(x * Math.Cos(a) - y * Math.Sin(a)), position.y + (float)(x * Math.Sin(a) + y * Math.Cos(a)), position.z + z);
        }

        /// <summary>A 2D game turns only about z.</summary>
        public void Rotate(float x, float y, float z) { rotation.z += z; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float d = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (d <= maxDistanceDelta || d == 0) return target;
            return new Vector3(current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta, current.z + dz / d * maxDistanceDelta);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    /// <summary>Only the turn about z, in degrees.</summary>
    public struct Quaternion
    {
        public float z;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black { get { return new Color { a = 1 }; } }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class Collider2D : Behaviour { }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { values[name] = value; }
        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { values[name] = value; }

        internal override Component CopyTo(GameObject owner)
        {
            Animator a = (Animator)base.CopyTo(owner);
            a.values = new Dictionary<string, object>(values);
            return a;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Sets isPlaying even on a disabled source, and it never turns false; Unity does not play
        /// a disabled AudioSource, and isPlaying ends with the clip.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    /// <summary>An orthographic camera over a portrait screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// The first active Camera whatever its tag; Unity's Camera.main is the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait screen; Unity reports the size of the actual screen or window.
        /// </summary>
        public const int width = 1080, height = 1920;
    }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>The host sets where the finger rests (null while none is down) and which key is down this frame.</summary>
    public static class Input
    {
        public static Vector2? touchPosition;
        public static KeyCode? keyDown;

        public static int touchCount { get { return touchPosition == null ? 0 : 1; } }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
            return new Touch { position = touchPosition.Value };
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s here, so times convert to whole frame counts; Unity's
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The max is excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// NextDouble stays below 1, so the max is never returned here; Unity's float Range
        /// includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    /// <summary>The values live in a file, so the next launch reads what this one wrote.</summary>
    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.txt";
        static Dictionary<string, float> values;

        /// <summary>The host or a test names the file; it is read anew, as at a launch.</summary>
        public static string File
        {
            set
            {
                path = value;
                values = null;
            }
        }

        static Dictionary<string, float> Values()
        {
            if (values == null)
            {
                values = System.IO.File.Exists(path) ? System.IO.File.ReadAllLines(path).Select(l => l.Split('\t'))
                    .ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture)) : new Dictionary<string, float>();
            }
            return values;
        }

        public static float GetFloat(string key) { return Values().TryGetValue(key, out float v) ? v : 0; }

        /// <summary>
        /// Truncates whatever float is stored; Unity keeps ints and floats apart, and GetInt on a
        /// key saved with SetFloat returns the default 0.
        /// </summary>
        public static int GetInt(string key) { return (int)GetFloat(key); }

        public static void SetFloat(string key, float value)
        {
            Values()[key] = value;
            // The whole file is rewritten on every set; Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            System.IO.File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        public static void SetInt(string key, int value) { SetFloat(key, value); }
    }

    /// <summary>The host registers the prefabs here; they stay outside the scene.</summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path) { return prefabs.TryGetValue(path, out Object o) ? o : null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.nextScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.scene }; }
    }
}
