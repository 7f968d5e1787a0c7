// Stand-in for the Unity engine, not rebuilt: only the members that the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static T FindObjectOfType<T>() =>
        GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    public static implicit operator bool(Object exists) => exists is not null;
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    readonly List<Component> components = new();
    public string name;
    public int layer;
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }

    /// <summary>
    /// No Awake or OnEnable runs here, unlike Unity, which calls them on an active object as the
    /// component is added.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Only the object's own components are searched, unlike Unity, which also searches its
    /// children.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponent<T>();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

    /// <summary>
    /// Components that lack the method are skipped silently, while Unity by default logs an error
    /// when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { }
public class MonoBehaviour : Behaviour { }
public class Transform : Component { public Vector3 position; }
public class Collider : Component { }
public class CharacterController : Collider { public float height = 2f; }
public class Animator : Behaviour { public float speed = 1f; }
public class Animation : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }

public class AudioSource : Behaviour
{
    public bool isPlaying;
    public float volume = 1f;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public record struct Vector3(float x, float y, float z);
public record struct Color(float r, float g, float b, float a) { public static Color cyan => new(0f, 1f, 1f, 1f); }
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public static class LayerMask
{
    public static int NameToLayer(string layerName) => layerName == "Water" ? 4 : -1; // the one layer the scripts name
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Debug { public static void LogError(object message) => Console.Error.WriteLine(message); }

public static class Gizmos // no renderer: a line is printed with its two ends
{
    public static Color color;
    public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Gizmos line {color}: {from} to {to}");
}
