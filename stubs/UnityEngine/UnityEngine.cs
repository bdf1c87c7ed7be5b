// Stands in for the Unity engine: what src/ calls, math by System.Numerics, and Engine, the host's loop.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public enum KeyCode { C, R, Space }

public static class Mathf
{
    /// <summary>
    /// Throws when min exceeds max, unlike Unity, which then gives min.
    /// </summary>
    public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
}

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero = new (), up = new (0, 1), left = new (-1, 0);

    public Vector3 (float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    public static implicit operator N.Vector3 (Vector3 v) => new (v.x, v.y, v.z);
    public static implicit operator Vector3 (N.Vector3 v) => new (v.X, v.Y, v.Z);
    public static Vector3 operator + (Vector3 a, Vector3 b) => N.Vector3.Add (a, b);
    public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => N.Vector3.Lerp (a, b, t);
    public override string ToString () => $"({Round (x)}, {Round (y)}, {Round (z)})";
    // + 0 turns -0 into 0.
    static float Round (float f) => MathF.Round (f, 1) + 0;
}

public struct Quaternion
{
    const float Degree = MathF.PI / 180;
    N.Quaternion q;

    public static implicit operator N.Quaternion (Quaternion q) => q.q;
    public static implicit operator Quaternion (N.Quaternion q) => new () { q = q };
    public static Quaternion AngleAxis (float angle, Vector3 axis) => N.Quaternion.CreateFromAxisAngle (axis, angle * Degree);
    public static Quaternion operator * (Quaternion a, Quaternion b) => N.Quaternion.Multiply (a, b);
    public static Vector3 operator * (Quaternion q, Vector3 v) => N.Vector3.Transform (v, q);
    public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp (a, b, t);
    // Unity's order: turned about z, then x, then y.
    public Vector3 eulerAngles {
        // Can give negative degrees, unlike Unity, which gives 0 to 360.
        get => new N.Vector3 (MathF.Asin (2 * (q.W * q.X - q.Y * q.Z)),
            MathF.Atan2 (2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y)),
            MathF.Atan2 (2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))) / Degree;
        set => q = N.Quaternion.CreateFromYawPitchRoll (value.y * Degree, value.x * Degree, value.z * Degree);
    }
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = N.Quaternion.Identity;

    public Vector3 position {
        get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
        set => localPosition = parent == null ? value : N.Vector3.Transform (value - (N.Vector3) parent.position, N.Quaternion.Inverse (parent.rotation));
    }
    public Quaternion rotation {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : (Quaternion) N.Quaternion.Inverse (parent.rotation) * value;
    }
    public Vector3 eulerAngles => rotation.eulerAngles;
    /// <summary>
    /// Write-only here; Unity's can also be read.
    /// </summary>
    public Vector3 localEulerAngles { set => localRotation.eulerAngles = value; }
}

public class GameObject
{
    public string tag;
    public Transform transform = new ();

    public GameObject () => Engine.objects.Add (this);
    /// <summary>
    /// An undefined tag gives null here, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find (o => o.tag == tag);
    public static GameObject[] FindGameObjectsWithTag (string tag) => [.. Engine.objects.FindAll (o => o.tag == tag)];
    public void AddComponent<T> () where T : MonoBehaviour, new () => Engine.components.Add (new T { gameObject = this });
}

public class MonoBehaviour
{
    public GameObject gameObject;
}

// Set by the host; a key of a frame is pressed and let go in it.
public static class Input
{
    public static float mouseX, mouseY;
    public static KeyCode[] keys = [];

    public static float GetAxis (string axis) => axis == "Mouse X" ? mouseX : mouseY;
    public static bool GetKey (KeyCode key) => keys.Contains (key);
    public static bool GetKeyUp (KeyCode key) => GetKey (key);
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class Engine
{
    internal static List<GameObject> objects = [];
    internal static List<MonoBehaviour> components = [];
    static int started;

    public static void Frame ()
    {
        Time.deltaTime = 0.02f * Time.timeScale;
        for (; started < components.Count; started++) {
            Send (components[started], "Start");
        }
        // FixedUpdate runs once per frame here, not a time-dependent number of times as in Unity.
        if (Time.timeScale > 0) {
            components.ForEach (c => Send (c, "FixedUpdate"));
        }
        components.ForEach (c => Send (c, "Update"));
    }
    /// <summary>
    /// Only non-public methods are found, so a public Start or Update is never called, unlike
    /// Unity.
    /// </summary>
    static void Send (MonoBehaviour component, string message) =>
        component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (component, null);
    public static void Clear ()
    {
        objects.Clear ();
        components.Clear ();
        started = 0;
        Time.timeScale = 1;
    }
}
