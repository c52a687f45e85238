// A stand-in for the Unity engine, not Unity: only the members that the game's scripts call, and Host,
// through which a host program registers the scenes, feeds input and runs frames.
// No physics, rendering or devices: a velocity changes only where a script or the host sets it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion { }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

    public static class Physics2D { public static Vector2 gravity = new Vector2(0, -9.81f); }

    public static class Time { public static float timeScale = 1, deltaTime; }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Application { public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url); }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the process, and only as ints, unlike Unity, which saves prefs
        /// to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Input
    {
        /// <summary>Set by the host: the pointer in screen pixels; pressed and released hold for one frame.</summary>
        public static Vector3 mousePosition;
        public static bool pressed, released;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) => obj.destroyed = true;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        /// <summary>An active copy in the scene; fields that pointed at the original's own parts point at the copy's.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is always active here, while Unity gives a clone the original's active
            // state.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
            {
                // A shallow copy: arrays and lists stay shared with the original, whereas Unity
                // serializes fields into new ones.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (var k in copy.components)
                foreach (var f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var v = f.GetValue(k);
                    int i = original.components.IndexOf(v as Component);
                    if (i >= 0) f.SetValue(k, copy.components[i]);
                    else if (v == original) f.SetValue(k, copy);
                }
            foreach (var k in copy.components) Host.Call(k, "Awake");
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        readonly bool prefab;
        public bool activeSelf { get; private set; } = true;

        /// <summary>A prefab stays out of the scene: its scripts get no Awake, Start or Update.</summary>
        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
            if (!prefab) Host.Objects.Add(this);
        }

        /// <summary>
        /// Only flips the flag; Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // Awake runs at once even on an inactive object; Unity waits until the object is first
            // active.
            if (!prefab) Host.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls that method, public or private, on each of the components.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A missing receiver is skipped silently, unlike Unity's default, which logs an error.
            foreach (var c in components.ToList()) Host.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first active camera, not the one tagged MainCamera as in Unity.
        /// </summary>
        public static Camera main => Host.Objects.Where(o => o.activeSelf && !o.destroyed)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic, centred on the camera, on a 1920 x 1080 screen.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // A fixed 1920 x 1080 screen, where Unity uses the current screen size.
            float unit = 2 * orthographicSize / 1080, x = (p.x - 960) * unit, y = (p.y - 540) * unit;
            return transform.position + new Vector3(x, y, p.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public RigidbodyType2D bodyType;
        bool sleeping;
        public bool IsSleeping() => sleeping;
        public void WakeUp() => sleeping = false;
    }

    public class Collider2D : Component { }

    public class PolygonCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }

    public class Collision2D { public GameObject gameObject; }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying never goes back to false here, and no clip is needed, unlike Unity.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    /// <summary>Not part of Unity: the engine's part around the scripts, driven by the host program.</summary>
    public static class Host
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float until; }

        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>One builder per build index, standing for the build settings' scene list.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static int Scene { get; private set; } = -1;
        internal static int? sceneToLoad;
        static readonly List<Routine> routines = new List<Routine>();
        static int frames;
        static float clock;

        /// <summary>An empty scene, as after a fresh start: no saved prefs, no input, time running.</summary>
        public static void Reset()
        {
            Objects.Clear();
            routines.Clear();
            PlayerPrefs.DeleteAll();
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
            Input.pressed = Input.released = false;
            Time.timeScale = 1;
            sceneToLoad = null;
            Scene = -1;
        }

        /// <summary>One frame of the given step: Start, Update, coroutines, then removals and a scene load.</summary>
        public static void Frame(float step)
        {
            frames++;
            Time.deltaTime = step * Time.timeScale;
            clock += Time.deltaTime;
            var live = Objects.Where(o => o.activeSelf && !o.destroyed).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live.Where(b => !b.gameObject.destroyed)) Call(b, "Update");
            foreach (var r in routines.ToList())
                if (r.owner.gameObject.destroyed || frames > r.frame && clock >= r.until && !Resume(r))
                    routines.Remove(r);
            Input.pressed = Input.released = false;
            Objects.RemoveAll(o => o.destroyed);
            if (sceneToLoad is int index)
            {
                Objects.ForEach(o => o.destroyed = true);
                Objects.Clear();
                routines.Clear();
                sceneToLoad = null;
                Scene = index;
                Scenes[index]();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Resume(r)) routines.Add(r);
        }

        static bool Resume(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = frames;
            r.until = clock + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Exceptions pass straight out and end the frame; Unity logs an exception from a
            // script message and goes on.
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
