// Stand-in for UnityEngine: called members only; no physics step or rendering.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Reflection;

namespace UnityEngine;

public static class MathMembers
{
    const float Deg2Rad = MathF.PI / 180;

    extension(ref Vector2 vector)
    {
        public float x => vector.X;
        public float y { get => vector.Y; set => vector.Y = value; }
    }

    extension(Vector3 vector)
    {
        public float x => vector.X;
        public float y => vector.Y;
        public float z => vector.Z;
        public static Vector3 up => Vector3.UnitY;
    }

    extension(Quaternion)
    {
        public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad);
    }
}

public static class Mathf
{
    public static float Abs(float f) => MathF.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 here, whereas Unity's deltaTime varies from frame to frame.
    /// </summary>
    public static float deltaTime => 0.02f;
    public static int frameCount;
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public enum ForceMode { Impulse }

public class GameObject
{
    public Transform transform = new();
    readonly List<Component> components = [];

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            // A message with no receiver is silently skipped here, while Unity logs an error by
            // default.
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : [value]);
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform
{
    public Vector3 position, localEulerAngles;
    public Quaternion rotation = Quaternion.Identity;

    public Vector3 TransformVector(float x, float y, float z) => Vector3.Transform(new(x, y, z), rotation);
}

public class Rigidbody : Component
{
    public Vector3 linearVelocity;
    public Quaternion rotation => transform.rotation;
    public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
    /// <summary>
    /// Position and mode are ignored: the force goes straight into linearVelocity with no torque or
    /// mass, unlike Unity.
    /// </summary>
    public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) => linearVelocity += force;
}

public class Animator : Component
{
    readonly Dictionary<string, float> floats = [];
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats[name];
}

public record struct ContactPoint(Vector3 normal);

public record Collision(ContactPoint[] contacts);

public class Collider { }

public class ScriptableObject { }

public class Texture2D { }
