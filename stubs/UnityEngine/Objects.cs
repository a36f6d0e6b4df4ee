// A plain stand-in for the Unity engine, not Unity: game objects, their components and messages,
// in 2D (positions use x and y, rotations turn about z alone).
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;
    public static void Destroy(Object obj) => PlayerLoop.doomed.Add(obj);
    /// <summary>
    /// Only this conversion treats a destroyed object as gone; Unity also overloads ==, so there a
    /// destroyed object equals null, while here == null stays false for it.
    /// </summary>
    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        PlayerLoop.objects.Add(this);
    }

    public static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.name == name);
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        // As Unity's serializer does, a public list field starts empty rather than null.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                field.SetValue(component, Activator.CreateInstance(field.FieldType));
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null) => Send(methodName, value, false);

    internal void Send(string methodName, object value, bool upwards)
    {
        bool received = false;
        for (var t = transform; t != null; t = upwards ? t.parent : null)
            received |= t.gameObject.Call(methodName, value);
        if (!received)
            Debug.Log("SendMessage " + methodName + " has no receiver!");
    }

    internal bool Call(string methodName, object value)
    {
        bool received = false;
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            received |= behaviour.Call(methodName, value);
        return received;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

    public void SendMessageUpwards(string methodName) => gameObject.Send(methodName, null, true);
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal bool Call(string methodName, object value)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        method?.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
        return method != null;
    }
}

public class Transform : Component
{
    Transform parentTransform;
    public Vector3 localPosition;
    Quaternion localRotation;

    public Transform parent
    {
        get => parentTransform;
        set { var p = position; var r = rotation; parentTransform = value; position = p; rotation = r; }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : new Quaternion(-parent.rotation.angle) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : new Quaternion(value.angle - parent.rotation.angle);
    }

    public void Translate(Vector3 translation, Space relativeTo) => position += translation;
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public enum Space { World }

public class Sprite : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class ExecuteInEditMode : Attribute { }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void DrawLine(Vector3 start, Vector3 end) { }
}

public static class Application
{
    /// <summary>
    /// Gives the entry assembly's version, unlike Unity, which returns the version set in the
    /// player settings.
    /// </summary>
    public static string version => Assembly.GetEntryAssembly().GetName().Version.ToString();
    /// <summary>
    /// Only sets the flag that the play loop checks, unlike Unity, where the player exits.
    /// </summary>
    public static void Quit() => PlayerLoop.quit = true;
}
