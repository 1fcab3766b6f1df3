// Stand-in for the Unity engine, which can't run here: it runs the scripts headless as Unity would,
// on game time only, with the members that the scripts call, and Engine.Step and
// GameObject.SendMessage for the start. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public string name;

    public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

    public static GameObject Instantiate(GameObject original)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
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
        copy.Wake();
        return copy;
    }

    // Takes effect at the end of the frame.
    public static void Destroy(Object o)
    {
        if (o)
        {
            Engine.destroying.Add(o);
        }
    }
}

public static class Engine
{
    internal static float time;
    internal static readonly List<Behaviour> starting = new List<Behaviour>();
    internal static readonly List<Object> destroying = new List<Object>();
    static readonly List<(MonoBehaviour owner, IEnumerator body, float wakeAt)> routines = new();

    // One frame: Start where due, the coroutines that are due, then the frame's Destroy calls.
    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        foreach (Behaviour b in starting.ToArray())
        {
            starting.Remove(b);
            Send(b, "Start");
        }
        foreach (var r in routines.ToArray())
        {
            if (r.wakeAt <= time)
            {
                routines.Remove(r);
                Run(r.owner, r.body);
            }
        }
        foreach (Object o in destroying)
        {
            o.destroyed = true;
            (o as GameObject)?.components.ForEach(c => c.destroyed = true);
        }
        destroying.Clear();
    }

    // Runs a coroutine up to its next yield; a WaitForSeconds resumes it after that much game time, any
    // other yield on the next frame. It stops with its object.
    internal static void Run(MonoBehaviour owner, IEnumerator body)
    {
        if (owner && body.MoveNext())
        {
            routines.Add((owner, body, time + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    // Calls the message by name on the script's own class, private or not.
    internal static object Send(Component target, string message, object arg = null)
    {
        MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return m?.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    readonly bool prefab;
    public string tag;
    public int layer;
    public readonly Transform transform = new Transform();
    public bool activeSelf { get; internal set; } = true;

    // A prefab's scripts get no message; only its copies run.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        this.prefab = prefab;
        transform.gameObject = this;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        Wake();
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (activeSelf != value)
        {
            activeSelf = value;
            foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.awake).ToArray())
            {
                b.Enable(value);
            }
            Wake();
        }
    }

    // For the start: a physics trigger or an animation event, sent to every script on the object.
    public void SendMessage(string message, object arg = null)
    {
        components.ToList().ForEach(c => Engine.Send(c, message, arg));
    }

    // Awake, then OnEnable, for each script not yet awake on a live object.
    internal void Wake()
    {
        foreach (Component c in components.Where(c => !c.awake && !prefab && activeSelf).ToArray())
        {
            c.awake = true;
            Engine.Send(c, "Awake");
            (c as Behaviour)?.Enable(true);
        }
    }
}

public class Component : Object
{
    internal bool awake, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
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
        get => on;
        set
        {
            if (on != value)
            {
                on = value;
                if (awake && gameObject.activeSelf)
                {
                    Enable(value);
                }
            }
        }
    }

    // OnEnable (with Start due before the next frame) or OnDisable, if the script is on.
    internal void Enable(bool value)
    {
        if (on)
        {
            Engine.Send(this, value ? "OnEnable" : "OnDisable");
            if (value && !started)
            {
                started = true;
                Engine.starting.Add(this);
            }
        }
    }
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

    public void StartCoroutine(string methodName, object value = null) => Engine.Run(this, (IEnumerator)Engine.Send(this, methodName, value));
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

public class Animator : Behaviour
{
    // The state that each layer last cross-faded to.
    public Dictionary<int, string> layers = new Dictionary<int, string>();

    public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) => layers[layer] = stateName;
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
    public Texture2D(int width, int height)
    {
    }

    public void SetPixel(int x, int y, Color color)
    {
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

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

    public static Color black => new Color(0, 0, 0, 1);

    public static Color white => new Color(1, 1, 1, 1);

    public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);

    public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);

    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Vector4
{
    public float x, y, z, w;

    public Vector4(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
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
    public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Math.Clamp((value - a) / (b - a), 0f, 1f);
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    // The maximum is excluded.
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine($"[{Engine.time,6:0.00}s] {message}");
}

public static class Application
{
    // Prints the address, standing in for the system's browser.
    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}
