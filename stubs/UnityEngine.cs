// Stand-in for the Unity engine, not Unity's code: only what src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}
public enum ForceMode { Force, Impulse }
public static class Time { public static float deltaTime, time; }
public static class Input { public static Dictionary<string, float> axes = new(); public static float GetAxis(string name) => axes.GetValueOrDefault(name); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public class WaitForSeconds(float seconds) { public float due = Time.time + seconds; }
public class Object
{
    public static GameObject Instantiate(GameObject prefab, Vector3 position, Vector3 rotation)
    {
        // Clones always start active here, whereas Unity keeps the clone of an inactive prefab
        // inactive.
        var o = new GameObject(prefab.name) { tag = prefab.tag, components = prefab.components.Select(c => (Component)c.MemberwiseClone()).ToList() };
        o.components.ForEach(c => c.gameObject = o);
        o.transform.position = position;
        o.transform.rotation = rotation;
        return o;
    }
    /// <summary>
    /// Removes the object at once, while Unity defers destruction until after the current Update
    /// loop.
    /// </summary>
    public static void Destroy(GameObject o) => GameObject.all.Remove(o);
    public static T[] FindObjectsOfType<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
}
public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string name, tag;
    public bool activeSelf = true;
    public GameObject(string name) { this.name = name; all.Add(this); AddComponent<Transform>(); }
    /// <summary>
    /// Finds inactive objects too, unlike Unity, which returns only active ones.
    /// </summary>
    public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name);
    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}
public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}
public class Transform : Component
{
    public Vector3 position;
    public Vector3 rotation; // Euler angles in degrees
    /// <summary>
    /// Only the y angle counts here, while Unity's forward also follows x and z rotation.
    /// </summary>
    public Vector3 forward { get { var turn = rotation.y * MathF.PI / 180; return new(MathF.Sin(turn), 0, MathF.Cos(turn)); } }
    public void Rotate(Vector3 degrees) => rotation += degrees;
    public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
}
public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
}
public class Collider : Component { public bool isTrigger; }
public class Collision { public GameObject gameObject; }
public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Engine.coroutines.Add((routine, this)); }
    public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
}
public static class Engine
{
    internal static List<(IEnumerator routine, MonoBehaviour owner)> coroutines = new();
    static HashSet<GameObject> started = new();
    static HashSet<(Collider, Collider)> touching = new();
    public static void Reset() { GameObject.all.Clear(); Input.axes.Clear(); }
    static void Send(GameObject o, string message, params object[] args)
    {
        foreach (var b in o.components.OfType<MonoBehaviour>()) b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
    }
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var o in GameObject.all.Where(o => o.activeSelf).ToList()) { if (started.Add(o)) Send(o, "Start"); Send(o, "Update"); }
        foreach (var c in coroutines.ToList()) if (((WaitForSeconds)c.routine.Current).due <= Time.time) { coroutines.Remove(c); c.owner.StartCoroutine(c.routine); }
        // Velocity moves bodies with no gravity or drag, unlike Unity, where a Rigidbody uses
        // gravity by default.
        foreach (var r in Object.FindObjectsOfType<Rigidbody>()) r.transform.position += r.velocity * deltaTime;
        var colliders = Object.FindObjectsOfType<Collider>();
        // Any two colliders whose centres are under one unit apart touch, whatever their shape,
        // unlike Unity's collider geometry.
        var now = colliders.SelectMany(a => colliders.Where(b => b != a && (a.transform.position - b.transform.position).magnitude < 1).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
            if (a.isTrigger || b.isTrigger) Send(a.gameObject, "OnTriggerEnter", b);
            else Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
        touching = now;
    }
}
