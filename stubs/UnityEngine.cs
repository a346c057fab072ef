// A plain stand-in for the Unity engine: the members that the project calls, worked in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public override string ToString() => $"({x}, {y}, {width}, {height})";
}

public static class Mathf
{
    public static float LerpAngle(float a, float b, float t)
    {
        float delta = ((b - a) % 360 + 360) % 360;
        if (delta > 180) delta -= 360;
        return a + delta * Math.Clamp(t, 0f, 1f);
    }
}

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime;
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    /// <summary>
    /// Here values live in memory for the process only; Unity keeps PlayerPrefs on disk between
    /// runs.
    /// </summary>
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static int loadedLevel;

    public static void LoadLevel(int index)
    {
        loadedLevel = index;
        // The switch happens at once here and only empties the scene list; Unity finishes the load
        // in a later frame and destroys the old scene's objects.
        GameObject.scene.Clear();
    }
}

public class Object
{
    public string name;
    /// <summary>
    /// Removal is immediate here, and a component passed in is ignored; Unity destroys at the end
    /// of the frame and can destroy components.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    readonly List<Component> components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(obj => obj.activeSelf && obj.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

    // Calls the named method, public or not, on each component that has it.
    public void SendMessage(string methodName, object value = null)
    {
        // A method name that no component has is skipped silently here; Unity's default options
        // log an error when there is no receiver.
        foreach (Component component in components.ToArray())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, MonoBehaviour.AnyMethod);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    readonly List<Transform> children = new();
    Transform parentTransform;
    public Vector3 localPosition, eulerAngles;

    public Transform parent
    {
        get => parentTransform;
        set { parentTransform?.children.Remove(this); (parentTransform = value)?.children.Add(this); }
    }

    public Transform GetChild(int index) => children[index];
}

public class MonoBehaviour : Component
{
    internal const BindingFlags AnyMethod = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    public static void print(object message) => Console.WriteLine(message);

    // Runs the routine through at once: nothing waits.
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext()) { }
    }

    public void StartCoroutine(string methodName) =>
        StartCoroutine((IEnumerator)GetType().GetMethod(methodName, AnyMethod).Invoke(this, null));
}

public class WaitForSeconds
{
    /// <summary>
    /// The delay is ignored here; in Unity the coroutine resumes after that many scaled seconds.
    /// </summary>
    public WaitForSeconds(float seconds) { }
}

public class Collider : Component
{
    public bool enabled = true;
}

public class MeshCollider : Collider { }

public class Rigidbody : Component
{
    public bool isKinematic;
}

public class RuntimeAnimatorController : Object { }

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();
    public RuntimeAnimatorController runtimeAnimatorController;
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Texture : Object { }

// Stands in for the renderer: it keeps the areas read and applied.
public class Texture2D : Texture
{
    public Rect pixelsRead, pixelsApplied;
    public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) => pixelsRead = source;
    public void Apply() => pixelsApplied = pixelsRead;
}
