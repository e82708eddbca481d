// A plain stand-in for the Unity engine, which no registry serves: only what src/ calls. It draws
// and plays nothing, keeps what the scripts ask of it, and Engine plays frames, contacts, coroutines.
using System.Collections;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public string name;
    /// <summary>
    /// Removes the object from the scene at once, and does nothing for a component; Unity destroys
    /// either kind, after the current Update loop.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string tag;
    public Transform transform = new();
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; scene.Add(this); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
    // Runs the routine up to its first yield; Engine.Frame resumes it when its wait is over.
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            Engine.waiting.Add((this, routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
    public void StopAllCoroutines() => Engine.waiting.RemoveAll(w => w.script == this);
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    // Degrees, applied z, then x, then y; each read back in [0, 360).
    public Vector3 eulerAngles
    {
        get
        {
            Vector3 right = rotation * new Vector3(1, 0, 0), forward = rotation * Vector3.forward;
            return new(Deg(MathF.Asin(-forward.y)), Deg(MathF.Atan2(forward.x, forward.z)), Deg(MathF.Atan2(right.y, up.y)));
        }
        set => rotation.q = N.Quaternion.CreateFromYawPitchRoll(value.y * Rad, value.x * Rad, value.z * Rad);
    }
    public Vector3 up => rotation * Vector3.up;
    const float Rad = MathF.PI / 180;
    static float Deg(float radians) => (radians / Rad % 360 + 360) % 360;
}

public struct Quaternion
{
    internal N.Quaternion q;
    public static Quaternion identity => new() { q = N.Quaternion.Identity };
    // The z axis along forward, the y axis toward upwards; the identity where forward lies along upwards.
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
    {
        var m = N.Matrix4x4.CreateWorld(default, -forward.n, upwards.n);
        return float.IsNaN(m.M11) ? identity : new() { q = N.Quaternion.CreateFromRotationMatrix(m) };
    }
    public static Vector3 operator *(Quaternion rotation, Vector3 v) => Vector3.From(N.Vector3.Transform(v.n, rotation.q));
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    internal N.Vector3 n => new(x, y, z);
    internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.n + b.n);
    public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.n - b.n);
    public static Vector3 operator *(Vector3 a, float d) => From(a.n * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 up => new(0, 1);
    public static Vector2 right => new(1, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a) => new(-a.x, -a.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
}

public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow }

public static class Input
{
    public static Vector3 mousePosition;
    internal static KeyCode[] held = [], last = [];
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
    // The "Vertical" axis, the only one the scripts read.
    public static float GetAxis(string axisName) =>
        (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
}

public class Rigidbody2D : Component
{
    public Vector2 force; // this frame's
    public float angularVelocity;
    /// <summary>
    /// Only adds to force, which Engine.Frame zeroes each frame; no velocity or position ever
    /// changes, unlike Unity's physics step.
    /// </summary>
    public void AddForce(Vector2 force) => this.force += force;
}

public class Collision2D { public GameObject gameObject; }
public class AudioClip : Object { }

public class AudioSource : Component
{
    public List<AudioClip> played = new();
    public void PlayOneShot(AudioClip clip, float volume = 1) => played.Add(clip);
}

public static class Application
{
    public static int loadedLevel;
    public static string loadedLevelName;
    public static bool isPlaying = true;
    public static void LoadLevel(int index) => loadedLevel = index;
    public static void LoadLevel(string name) => loadedLevelName = name;
    public static void Quit() => isPlaying = false;
}

public class Camera : Component
{
    public static Camera main => GameObject.scene.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    // One world unit a pixel, the screen's origin on the camera.
    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
}

public class Texture : Object { }
public class MovieTexture : Texture { public bool isPlaying; public void Play() => isPlaying = true; }
public class Material { public Texture mainTexture; }
public class Renderer : Component { public Material material = new(); }

public class WaitForSeconds(float seconds) { public float seconds = seconds; }
/// <summary>
/// Ignores its type: AddComponent here adds no required component, where Unity adds it along with
/// the script.
/// </summary>
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public static class Engine
{
    internal static float time;
    internal static List<(MonoBehaviour script, IEnumerator routine, float wake)> waiting = new();

    // One frame of dt seconds with these keys held.
    public static void Frame(float dt, params KeyCode[] keys)
    {
        time += dt;
        Input.last = Input.held;
        Input.held = keys;
        foreach (var body in All<Rigidbody2D>()) body.force = default;
        var scripts = All<MonoBehaviour>();
        foreach (var s in scripts.Where(s => !s.started)) { s.started = true; Send(s, "Start"); }
        // FixedUpdate runs once per frame, after every Update; Unity runs it on its fixed
        // timestep, before Update, any number of times a frame.
        foreach (var message in new[] { "Update", "FixedUpdate" }) foreach (var s in scripts) Send(s, message);
        foreach (var w in waiting.ToList())
            if (w.wake <= time && waiting.Remove(w)) w.script.StartCoroutine(w.routine);
    }

    // OnCollisionEnter2D to the scripts of each object, with the other.
    public static void Contact(GameObject a, GameObject b)
    {
        foreach (var (self, other) in new[] { (a, b), (b, a) })
            foreach (var s in self.components.OfType<MonoBehaviour>().ToList())
                Send(s, "OnCollisionEnter2D", new Collision2D { gameObject = other });
    }

    static List<T> All<T>() => GameObject.scene.ToList().SelectMany(o => o.components.OfType<T>()).ToList();
    /// <summary>
    /// Finds only non-public instance methods, so a public Start or Update is never called; Unity
    /// calls these messages whatever their access.
    /// </summary>
    static void Send(object script, string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);
}
