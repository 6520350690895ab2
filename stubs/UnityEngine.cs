// A plain stand-in for the Unity engine, which is not rebuilt: only the members this project calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public static Quaternion identity => default;
}

public static class Random
{
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Unlike Unity, which copies the whole object with its components, this stub's clone keeps
        // only the name with "(Clone)", the position and the scale.
        var clone = new GameObject(original.name + "(Clone)");
        clone.transform.position = position;
        clone.transform.localScale = original.transform.localScale;
        return clone;
    }

    public static void Destroy(GameObject obj)
    {
        // Unlike Unity, which removes the object at the end of the frame, this stub only detaches
        // it from its parent.
        obj.transform.SetParent(null);
    }
}

public class GameObject : Object
{
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName)
    {
        foreach (var component in components)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component, IEnumerable
{
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);
    private Transform parent;
    private List<Transform> children = new List<Transform>();

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        parent?.children.Add(this);
    }

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public class Rigidbody2D : Component
{
    public Vector2 position { get => transform.position; set => transform.position = value; }
}
