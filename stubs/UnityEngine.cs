// A stand-in for the Unity engine, which can't run here: only the members that the scripts and the
// example call. Math goes through System.Numerics; audio and GUI draws print a line.
using System;
using System.Collections.Generic;
using System.Linq;
using Q = System.Numerics.Quaternion;
using V3 = System.Numerics.Vector3;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes the object out of the scene at once.
        public static void Destroy(Object obj, float t)
        {
            // The delay t is ignored here, unlike Unity, which destroys after t seconds. A
            // Component passed in is left in place, where Unity would remove it.
            if (obj is GameObject g) GameObject.live.Remove(g);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new();
        readonly List<Component> components = new();
        public Transform transform;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name) => live.Find(g => g.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new(Q.Identity);

        // Degrees 0 to 360: pitch about X, yaw about Y, roll about Z, applied Z, X then Y.
        public Vector3 eulerAngles
        {
            get
            {
                V3 f = V3.Transform(V3.UnitZ, rotation.q), r = V3.Transform(V3.UnitX, rotation.q), u = V3.Transform(V3.UnitY, rotation.q);
                return new(Degrees(MathF.Asin(Math.Clamp(-f.Y, -1f, 1f))), Degrees(MathF.Atan2(f.X, f.Z)), Degrees(MathF.Atan2(r.Y, u.Y)));
            }
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        static float Degrees(float radians) => (radians * 180f / MathF.PI + 360f) % 360f;

        public void Rotate(float x, float y, float z) => rotation = new(rotation.q * Quaternion.Euler(x, y, z).q);

        public Vector3 TransformDirection(float x, float y, float z) => V3.Transform(new V3(x, y, z), rotation.q);
    }

    public record struct Vector2(float x, float y);

    public record struct Rect(float x, float y, float width, float height);

    /// <summary>
    /// Equality, == included, is exact field by field in this stub, unlike Unity's ==, which treats
    /// vectors closer than about 1e-5 as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static implicit operator V3(Vector3 v) => new(v.x, v.y, v.z);
        public static implicit operator Vector3(V3 v) => new(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => V3.Add(a, b);
        public static Vector3 operator -(Vector3 a, Vector3 b) => V3.Subtract(a, b);
        public static Vector3 operator *(Vector3 a, float d) => V3.Multiply(a, d);
        public static float Distance(Vector3 a, Vector3 b) => V3.Distance(a, b);
    }

    public record struct Quaternion(Q q)
    {
        internal static Quaternion Euler(float x, float y, float z) =>
            new(Q.CreateFromYawPitchRoll(y * MathF.PI / 180f, x * MathF.PI / 180f, z * MathF.PI / 180f));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(Q.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));

        // Faces +Z along the direction, keeping Y up.
        public static Quaternion LookRotation(Vector3 d) =>
            new(Q.CreateFromYawPitchRoll(MathF.Atan2(d.x, d.z), -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), 0f));
    }

    // Set by the host each frame.
    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest sphere along the ray; one that holds the origin is passed through.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            V3 d = V3.Normalize(direction);
            // Only SphereColliders are tested, and only the first on each object, with no distance
            // limit or layer mask. Unity casts against every collider type.
            foreach (var c in GameObject.live.Select(g => g.GetComponent<SphereCollider>()).Where(c => c != null))
            {
                V3 o = origin - c.transform.position;
                float b = V3.Dot(o, d), k = V3.Dot(o, o) - c.radius * c.radius, t = -b - MathF.Sqrt(b * b - k);
                if (k >= 0f && t >= 0f && t < nearest)
                {
                    nearest = t;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 position => transform.position;
        /// <summary>
        /// The move takes effect immediately, where Unity applies it at the next physics step.
        /// Nothing in this stub reads constraints.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public enum RigidbodyConstraints { None, FreezeAll }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Texture : Object { }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"gui: {image.name} over {position}");
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume, minDistance;
        public void Play() => Console.WriteLine($"audio: play {clip.name}");
    }
}

namespace UnityEngine.UI
{
    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize, spacing;
    }
}

namespace UnityEngine.EventSystems { }
