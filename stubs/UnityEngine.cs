// Stand-in for the Unity engine (UnityEngine), which can't run here: it runs the scripts headless
// as Unity would, on game time only. Only the members that the scripts call, plus Engine.Step and
// GameObject.SendMessage for the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.activeSelf = original.activeSelf;
            copy.transform.parent = original.transform.parent;
            copy.transform.position = original.transform.position;
            foreach (Component c in original.components)
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.awake = k.started = false;
                if (k is Animator a)
                {
                    a.layers = new Dictionary<int, string>();
                }
                copy.components.Add(k);
            }
            copy.WakeAll();
            return copy;
        }

        public static void Destroy(Object o)
        {
            if (o)
            {
                Engine.destroying.Add(o);
            }
        }
    }

    /// <summary>The host's part: steps frames on game time and sends the scripts' messages.</summary>
    public static class Engine
    {
        internal static float time;
        internal static readonly List<Component> starting = new List<Component>();
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
        }

        /// <summary>One frame: Start where due, the due coroutines, then the frame's Destroy calls.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (Component c in starting.ToArray())
            {
                starting.Remove(c);
                if (c)
                {
                    Send(c, "Start", null);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.wakeAt <= time)
                {
                    routines.Remove(r);
                    Run(r);
                }
            }
            foreach (Object o in destroying.ToArray())
            {
                o.destroyed = true;
                (o as GameObject)?.components.ForEach(c => c.destroyed = true);
            }
            destroying.Clear();
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Run(new Routine { owner = owner, body = body });
        }

        static void Run(Routine r)
        {
            if (r.owner && r.body.MoveNext())
            {
                WaitForSeconds wait = r.body.Current as WaitForSeconds;
                r.wakeAt = wait != null ? time + wait.seconds : time;
                routines.Add(r);
            }
        }

        internal static object Send(Component target, string message, object arg)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return null;
            }
            return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab;
        public string tag;
        public int layer;
        public readonly Transform transform;
        public bool activeSelf { get; internal set; } = true;

        /// <summary>A prefab is kept as an asset: its scripts get no message; only its copies run.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            WakeAll();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                if (value)
                {
                    components.OfType<Behaviour>().Where(b => b.awake).ToList().ForEach(b => b.Enable());
                    WakeAll();
                }
                else
                {
                    components.OfType<Behaviour>().Where(b => b.enabled).ToList().ForEach(b => b.Send("OnDisable"));
                }
            }
        }

        /// <summary>Sends a message to every script on the object that has it, as the engine does for
        /// physics triggers and animation events.</summary>
        public void SendMessage(string message, object arg = null)
        {
            components.ToList().ForEach(c => Engine.Send(c, message, arg));
        }

        /// <summary>Awake, then OnEnable, for each script not yet woken; Start is due before the next frame.</summary>
        internal void WakeAll()
        {
            foreach (Component c in components.ToArray())
            {
                if (!c.awake && !prefab && activeSelf)
                {
                    c.awake = true;
                    c.Send("Awake");
                    (c as Behaviour)?.Enable();
                }
            }
        }
    }

    public class Component : Object
    {
        internal bool awake;
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Send(string message)
        {
            Engine.Send(this, message, null);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    if (awake && gameObject.activeSelf)
                    {
                        if (value)
                        {
                            Enable();
                        }
                        else
                        {
                            Send("OnDisable");
                        }
                    }
                }
            }
        }

        internal void Enable()
        {
            if (on)
            {
                Send("OnEnable");
                if (!started)
                {
                    started = true;
                    Engine.starting.Add(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine);
        }

        public void StartCoroutine(string methodName, object value = null)
        {
            Engine.Start(this, (IEnumerator)Engine.Send(this, methodName, value));
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
    }

    /// <summary>Records the state that each layer cross-fades to.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<int, string> layers = new Dictionary<int, string>();

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer)
        {
            layers[layer] = stateName;
        }
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public readonly int width;
        public readonly int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public void Apply()
        {
        }
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0, 0, 0, 1); } }

        public static implicit operator Vector4(Color c)
        {
            return new Vector4(c.r, c.g, c.b, c.a);
        }

        public static implicit operator Color(Vector4 v)
        {
            return new Color(v.x, v.y, v.z, v.w);
        }

        public override string ToString()
        {
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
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
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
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

    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float InverseLerp(float a, float b, float value)
        {
            return a == b ? 0f : Math.Clamp((value - a) / (b - a), 0f, 1f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[{0,6:0.00}s] {1}", Engine.time, message);
        }
    }

    public static class Application
    {
        /// <summary>Prints the address, standing in for the system's browser.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }
}
