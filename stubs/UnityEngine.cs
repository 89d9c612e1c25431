// Stand-in for the Unity engine, with Engine, its own runtime: scenes, frames and touches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 one => new(1, 1);
    public static Vector2 operator *(Vector2 a, float k) => new(a.x * k, a.y * k);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z = 0)
{
    public float x = x, y = y, z = z;
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public static class Mathf
{
    public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
    public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));
    public static float Cos(float f) => (float)Math.Cos(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    public static float Abs(float f) => Math.Abs(f);
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    /// <summary>
    /// An exact half turn gives -180 here, where Unity's DeltaAngle gives 180.
    /// </summary>
    public static float DeltaAngle(float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
}

public struct Color(float r, float g, float b, float a = 1)
{
    public float r = r, g = g, b = b, a = a;
    public static Color white => new(1, 1, 1);
    public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
}

public static class Time { public static float deltaTime, realtimeSinceStartup, timeScale = 1; }

public static class Application { public static string persistentDataPath = "save"; }

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> values = new();
    public static void SetInt(string key, int value) => values[key] = value;
    public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
}

public class GameObject
{
    public string name;
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        // Each object gets a RectTransform here, while a new GameObject in Unity gets a plain
        // Transform.
        transform = AddComponent<RectTransform>();
        Engine.Objects.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && transform.parent?.gameObject.activeInHierarchy != false;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        // No Awake runs here. Unity calls Awake at once on a component added to an active object,
        // while this engine calls it only in Engine.Load.
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;
    public Transform parent;
    /// <summary>
    /// This is the same field as position, so the parent is ignored. In Unity, localPosition is
    /// relative to the parent and position is in world space.
    /// </summary>
    public Vector3 localPosition { get => position; set => position = value; }
}

public class RectTransform : Transform { }

public class MonoBehaviour : Component
{
    internal bool started;
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
}

/// <summary>
/// Returns its input unchanged, whereas Unity maps screen pixels to world space through the camera.
/// </summary>
public class Camera : Component { public Vector3 ScreenToWorldPoint(Vector3 position) => position; }

public class CanvasGroup : Component
{
    public float alpha = 1;
    public bool blocksRaycasts = true;
}

public class AudioClip { public string name; }

public class Sprite { public string name; }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool mute, isPlaying;
    /// <summary>
    /// A muted source does not start here. In Unity it plays silently and isPlaying turns true.
    /// </summary>
    public void Play() { isPlaying |= !mute; PlayOneShot(clip); }
    public void PlayOneShot(AudioClip clip) { if (!mute) Console.WriteLine("plays " + clip.name); }
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() { isPlaying = true; Console.WriteLine("plays " + gameObject.name); }
}

public static class Engine
{
    public static readonly Dictionary<string, Action> Scenes = new();
    public static readonly List<GameObject> Objects = new();
    internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new();
    internal static float time;

    static IEnumerable<MonoBehaviour> Behaviours => Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

    internal static void Load(Action build)
    {
        Objects.Clear();
        invokes.Clear();
        DOTween.tweens.Clear();
        build();
        // Awake runs for inactive objects too, while Unity delays Awake until an object first
        // becomes active.
        foreach (var b in Behaviours) Call(b, "Awake");
    }

    public static void Step(float dt)
    {
        Time.deltaTime = dt * Time.timeScale;
        Time.realtimeSinceStartup += dt;
        time += Time.deltaTime;
        var live = Behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();
        foreach (var b in live.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
        foreach (var b in live) Call(b, "Update");
        foreach (var i in invokes.Where(i => i.due <= time).ToList()) { invokes.Remove(i); Call(i.target, i.method); }
        DOTween.ManualUpdate(Time.deltaTime, dt);
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step(1f / 60);
    }

    public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

    public static bool Click(GameObject target)
    {
        if (!Reachable(target)) return false;
        foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new());
        foreach (var h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new());
        target.GetComponent<Button>()?.onClick.Invoke();
        return true;
    }

    public static bool Drag(GameObject target, Vector2 from, Vector2 to, float holdSeconds = 0)
    {
        if (!Reachable(target)) return false;
        foreach (var h in target.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(new() { position = from });
        foreach (var h in target.GetComponents<IDragHandler>()) h.OnDrag(new() { position = to, delta = new(to.x - from.x, to.y - from.y) });
        Wait(holdSeconds);
        foreach (var h in target.GetComponents<IEndDragHandler>()) h.OnEndDrag(new() { position = to });
        return true;
    }

    static bool Reachable(GameObject target)
    {
        if (target?.activeInHierarchy != true || target.GetComponent<Graphic>()?.raycastTarget != true) return false;
        for (var t = target.transform; t != null; t = t.parent)
            if (t.GetComponent<CanvasGroup>()?.blocksRaycasts == false) return false;
        return true;
    }

    static void Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
}
