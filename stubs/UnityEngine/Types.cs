// Stand-in for the Unity engine, written for this project: not Unity's code. The values, maths and
// plain components that the game's scripts use; they keep what is set on them for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

    // t is clamped to 0..1.
    public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
    }

    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public Vector3 normalized => magnitude > 0 ? this / magnitude : this;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;
}

public static class Mathf
{
    public const float PI = MathF.PI;

    public static float Log10(float f) => MathF.Log10(f);

    public static int Max(int a, int b) => Math.Max(a, b);

    public static float Max(float a, float b) => Math.Max(a, b);

    public static float Cos(float f) => MathF.Cos(f);

    public static float Sin(float f) => MathF.Sin(f);
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

// Every collider is a circle of this radius.
public class Collider2D : Component
{
    public float radius = 0.5f;
    public bool isTrigger;
}

public class Collision2D
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
}

public class Animator : Component
{
    public Dictionary<string, bool> parameters = new();

    public void SetTrigger(string name) => parameters[name] = true;

    public void SetBool(string name, bool value) => parameters[name] = value;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public AudioClip clip;
    // Read by the host: the clip played last.
    public AudioClip played;

    public void Play() => played = clip;
}

public class ParticleSystem : Component
{
    bool emitting = true;

    public EmissionModule emission => new EmissionModule { system = this };

    public struct EmissionModule
    {
        internal ParticleSystem system;

        public bool enabled
        {
            get => system.emitting;
            set => system.emitting = value;
        }
    }
}

public class Camera : Component
{
    public float orthographicSize = 5f;
}
