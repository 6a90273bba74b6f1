// Stand-in for the Unity engine, which can't be had here: its objects, components and player loop,
// with the members that the game's scripts call and the few that the start needs to drive it
// (Engine: the objects of the scene, building a scene, running a frame, which objects touch).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var o in Engine.objects)
                if (o.activeSelf && o.GetComponent<T>() is T found) return found;
            return null;
        }

        // Clones a GameObject with its tag and each component with its field values.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Clones with MemberwiseClone, so list and other reference fields are shared with the
            // original, and the copy is always active. Unity instead copies serialized fields and
            // keeps the original's active state.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in source.components)
                if (!(c is Transform)) copy.components.Add(c.CloneTo(copy));
            return copy as T;
        }

        /// <summary>
        /// Accepts only GameObjects, and passing a component throws an InvalidCastException here,
        /// whereas Unity destroys just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour b) b.started = false;
            return c;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.now + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * Vector3.up;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// This is always the fixed step times timeScale, unlike Unity, where deltaTime is the
        /// measured duration of the last frame.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
        internal static double now;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public enum KeyCode { None, Space, A, D, E, F, R, S, W, LeftShift, Escape, Mouse0 }

    // The input of a frame, as the start sets it: the keys held, those pressed in this frame, the mouse's axes.
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Key(KeyCode.D) - Key(KeyCode.A)
            : axisName == "Vertical" ? Key(KeyCode.W) - Key(KeyCode.S)
            : axes.GetValueOrDefault(axisName);

        /// <summary>
        /// Returns the raw value with no smoothing, unlike Unity's GetAxis, which eases toward the
        /// input.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        static float Key(KeyCode key) => GetKey(key) ? 1 : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        public static void Quit() => Environment.Exit(0);
    }

    // The player loop and the scene: what Unity does between the scripts' messages.
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<int> build;
        public static int scene;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Call { public MonoBehaviour target; public string method; public double due; public float rate; }
        class Contact { public GameObject a, b; public bool entered; }

        // Removes every object and has the start build scene n.
        public static void Load(int n)
        {
            objects.Clear();
            destroyed.Clear();
            invokes.Clear();
            contacts.Clear();
            scene = n;
            build(n);
        }

        public static void Frame()
        {
            foreach (var b in Scripts())
                if (!b.started && b.gameObject.activeSelf)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate, body movement and contact messages run exactly once per unpaused frame,
            // unlike Unity, which runs the fixed step zero or more times per frame as time
            // accumulates.
            if (Time.timeScale > 0)
            {
                Time.now += step * Time.timeScale;
                Each("FixedUpdate");
                foreach (var o in objects.ToArray())
                    if (o.activeSelf) o.GetComponent<Rigidbody>()?.Move(step);
                foreach (var c in contacts.ToArray())
                    if (c.a.activeSelf && c.b.activeSelf) Stay(c);
            }
            Each("Update");
            foreach (var call in invokes.ToArray())
                if (call.due <= Time.now + 1e-6)
                {
                    if (call.rate > 0) call.due += call.rate;
                    else invokes.Remove(call);
                    Send(call.target, call.method);
                }
            foreach (var o in destroyed)
            {
                objects.Remove(o);
                contacts.RemoveAll(c => c.a == o || c.b == o);
                invokes.RemoveAll(call => call.target.gameObject == o);
            }
            destroyed.Clear();
            if (SceneManagement.SceneManager.next is int n)
            {
                SceneManagement.SceneManager.next = null;
                Load(n);
            }
        }

        public static void Touch(GameObject a, GameObject b)
        {
            if (!contacts.Exists(c => c.a == a && c.b == b || c.a == b && c.b == a))
                contacts.Add(new Contact { a = a, b = b });
        }

        public static void Part(GameObject a, GameObject b)
        {
            foreach (var c in contacts.FindAll(c => c.a == a && c.b == b || c.a == b && c.b == a))
            {
                contacts.Remove(c);
                if (c.entered)
                {
                    Tell(c.a, "OnCollisionExit", new Collision { gameObject = c.b });
                    Tell(c.b, "OnCollisionExit", new Collision { gameObject = c.a });
                }
            }
        }

        static void Stay(Contact c)
        {
            // Triggers only ever get OnTriggerStay, while Unity also sends OnTriggerEnter and
            // OnTriggerExit. Contacts come only from Touch, not from the colliders' shapes.
            if (IsTrigger(c.a) || IsTrigger(c.b))
            {
                Tell(c.a, "OnTriggerStay", c.b.GetComponent<Collider>());
                Tell(c.b, "OnTriggerStay", c.a.GetComponent<Collider>());
                return;
            }
            var message = c.entered ? "OnCollisionStay" : "OnCollisionEnter";
            c.entered = true;
            Tell(c.a, message, new Collision { gameObject = c.b });
            Tell(c.b, message, new Collision { gameObject = c.a });
        }

        static bool IsTrigger(GameObject o) => o.GetComponent<Collider>()?.isTrigger == true;

        static void Tell(GameObject o, string message, object arg)
        {
            foreach (var c in o.components.ToArray())
                if (c is MonoBehaviour b && b.started) Send(b, message, arg);
        }

        static List<MonoBehaviour> Scripts()
        {
            var all = new List<MonoBehaviour>();
            foreach (var o in objects)
                foreach (var c in o.components)
                    if (c is MonoBehaviour b) all.Add(b);
            return all;
        }

        static void Each(string message)
        {
            foreach (var b in Scripts())
                if (b.started && b.gameObject.activeSelf) Send(b, message);
        }

        // Calls a script's method by name, private or public; an exception is logged and the frame goes on.
        static void Send(MonoBehaviour b, string message, object arg = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static int? next;

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
    }
}
