// A stand-in for the Unity engine: only what src/ calls, and a Host that runs frames and contacts for example/.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public Collider collider => GetComponent<Collider>();
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
    internal bool started;
}

public class GameObject {
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();
    public GameObject() { Host.objects.Add(this); transform = AddComponent<Transform>(); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Transform : Component {
    public Quaternion rotation = new(N.Quaternion.Identity);
    public Transform parent;
    public Vector3 localPosition;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 up => rotation * new Vector3(0, 1, 0);
    public void Rotate(Vector3 degrees) { var r = degrees * (Mathf.PI / 180); rotation *= Quaternion.EulerAngles(r.x, r.y, r.z); }
    public void DetachChildren() => Host.objects.Where(o => o.transform.parent == this).ToList().ForEach(o => o.transform.parent = null);
}

public record struct Vector3(float x, float y, float z) {
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator /(Vector3 a, float f) => new(a.x / f, a.y / f, a.z / f);
    public override string ToString() => $"({F(x)}, {F(y)}, {F(z)})";
    static string F(float f) => (MathF.Round(f, 2) + 0f).ToString("F2");
}

public record struct Quaternion(N.Quaternion q) {
    public static Quaternion EulerAngles(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y, x, z));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v) { var r = N.Vector3.Transform(new(v.x, v.y, v.z), a.q); return new(r.X, r.Y, r.Z); }
}

public static class Mathf {
    public const float PI = MathF.PI;
    public static float Sin(float f) => MathF.Sin(f);
    public static float Cos(float f) => MathF.Cos(f);
}

public static class Time {
    public static float time, deltaTime;
}

public static class Screen {
    /// <summary>
    /// Fixed at 1024 by 768 here, while Unity reports the current window size.
    /// </summary>
    public static int width => 1024;
    public static int height => 768;
}

public enum KeyCode { V }

public static class Input {
    public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key.ToString());
    public static bool GetButtonDown(string name) => Host.pressed.Contains(name);
}

public static class Application {
    /// <summary>
    /// Writes an empty text file, while Unity saves a PNG image of the game view.
    /// </summary>
    public static void CaptureScreenshot(string file) => File.WriteAllText(file, "");
}

public record struct Rect(float x, float y, float width, float height) {
    public override string ToString() => $"{x} {y} {width} {height}";
}

public class Texture2D { }

public class GUIStyle { }

public static class GUI {
    public static void DrawTexture(Rect r, Texture2D texture) => Host.drawn.Add($"texture {r}");
    public static void Label(Rect r, string text, GUIStyle style) => Host.drawn.Add($"label {r} {text}");
}

public class Collider : Component {
    public bool enabled = true;
}

public enum ForceMode { Impulse }

public class Rigidbody : Component {
    public Vector3 velocity;
    public bool isKinematic;
    public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += force; }
}

public static class Host {
    internal static List<GameObject> objects = new();
    internal static string[] pressed = { };
    public static List<string> drawn = new();
    static List<(Collider a, Collider b)> contacts = new();
    static List<MonoBehaviour> Scripts(GameObject o) => o.components.OfType<MonoBehaviour>().ToList();
    static void Call(MonoBehaviour m, string message, params object[] args) =>
        m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
    static void Send(Collider a, string message, Collider b) => Scripts(a.gameObject).ForEach(m => Call(m, message, b));

    public static void Frame(float dt, params string[] keys) {
        pressed = keys;
        Time.deltaTime = dt;
        Time.time += dt;
        var scripts = objects.SelectMany(Scripts).ToList();
        scripts.Where(m => !m.started).ToList().ForEach(m => { m.started = true; Call(m, "Start"); });
        contacts.ToList().ForEach(c => Send(c.a, "OnTriggerStay", c.b));
        scripts.ForEach(m => Call(m, "Update"));
        // Called once per frame here, while Unity calls OnGUI at least twice per frame, for the
        // layout and repaint events.
        scripts.ForEach(m => Call(m, "OnGUI"));
    }

    /// <summary>
    /// Only a's scripts get the message here, while Unity sends trigger messages to both objects.
    /// </summary>
    public static void Touch(Collider a, Collider b) { if (a.enabled && b.enabled) { contacts.Add((a, b)); Send(a, "OnTriggerEnter", b); } }
    public static void Part(Collider a, Collider b) { if (a.enabled && b.enabled && contacts.Remove((a, b))) Send(a, "OnTriggerExit", b); }
    public static void Clear() { objects.Clear(); contacts.Clear(); Time.time = 0; }
}
