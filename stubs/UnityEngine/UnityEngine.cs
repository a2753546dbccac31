// A plain stand-in for the Unity engine, not the engine: only what the scripts and the example call,
// and the engine's part of setting them going. Objects turn only about up; no physics but moving
// bodies by their velocity, no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    /// <summary>
    /// A zero vector gives NaN components in this stub, where Unity returns the zero vector.
    /// </summary>
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public enum Space { World }
public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

public static class Input
{
    // The keys held down, by the engine's names: "w", "a", "left", "up" ...
    public static HashSet<string> held = new HashSet<string>();
    public static bool GetKey(string name) => held.Contains(name);
    public static bool GetKey(KeyCode key) => GetKey(key.ToString().Replace("Arrow", "").ToLower());
}

public static class Time
{
    public static float deltaTime = 0.02f, time;
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition;
    // Degrees about up.
    public float angle;

    public Vector3 position
    {
        get
        {
            if (parent == null) return localPosition;
            float r = parent.angle * MathF.PI / 180, x = localPosition.x, z = localPosition.z;
            return parent.position + new Vector3(x * MathF.Cos(r) + z * MathF.Sin(r), localPosition.y, z * MathF.Cos(r) - x * MathF.Sin(r));
        }
        set => localPosition = value;
    }

    /// <summary>
    /// Only the y angle is added and relativeTo is ignored, whereas Unity turns about all three
    /// axes in the chosen space.
    /// </summary>
    public void Rotate(float x, float y, float z, Space relativeTo) => angle += y;
    public void Rotate(Vector3 eulers) => angle += eulers.y;
}

public class GameObject
{
    public string name;
    public Transform transform = new Transform();
    internal bool started;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the method, public or not, on each component that has it.
    public void SendMessage(string method, object value = null)
    {
        foreach (var component in components)
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
}

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
    // The default force mode, for a mass of 1: velocity grows by force × fixedDeltaTime.
    public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
}

public class Material
{
    public Color color = new Color(1, 1, 1, 1);
    public void SetColor(string name, Color value) => color = value;
}

public class Renderer : Component
{
    public Material material = new Material();
}

public class BoxCollider : Component
{
    public bool enabled = true;
}

public class Collision
{
    public GameObject gameObject;
    public Collision(GameObject other) => gameObject = other;
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    static List<(IEnumerator routine, float end)> waiting = new List<(IEnumerator, float)>();

    // Runs a coroutine up to its next yield.
    internal static void Run(IEnumerator routine)
    {
        // Every yielded value is cast to WaitForSeconds, so yielding null throws in this stub,
        // while Unity takes it as a wait of one frame.
        if (routine.MoveNext()) waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    public static void Frame()
    {
        foreach (var o in objects.Where(o => !o.started))
        {
            o.started = true;
            o.SendMessage("Start");
        }
        Time.time += Time.deltaTime;
        foreach (var o in objects)
            if (o.GetComponent<Rigidbody>() is Rigidbody body) o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
        // A wait is over at the frame nearest to its end.
        foreach (var w in waiting.Where(w => w.end < Time.time + Time.deltaTime / 2).ToList())
        {
            waiting.Remove(w);
            Run(w.routine);
        }
        foreach (var o in objects) o.SendMessage("Update");
    }
}
