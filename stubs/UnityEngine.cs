// A plain stand-in for the Unity engine, which is not here: only the UnityEngine members that the
// scripts in src/ call, and what the example needs to build the scene and run its frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public static float Distance(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y).magnitude;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => a * (1f / d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => a * (1f / d);
}

public struct Quaternion { public static Quaternion identity; }

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

// Read in FixedUpdate, deltaTime is the physics step.
public static class Time { public static readonly float deltaTime = 0.02f; }

public static class Random
{
    static readonly System.Random random = new();
    /// <summary>
    /// Gives a value in [min, max), never max itself, unlike Unity's float Random.Range, which can
    /// also return max.
    /// </summary>
    public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    /// <summary>
    /// An axis never set reads as 0 in this stub, whereas Unity throws for an axis name not set up
    /// in its input manager.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;
}

public static class Resources
{
    public static readonly Dictionary<string, Object> assets = new();
    public static Object Load(string path) => assets.GetValueOrDefault(path);
}

public class Object
{
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        // The clone keeps the source's name here; Unity appends "(Clone)" to it.
        var clone = new GameObject(source.name) { tag = source.tag };
        clone.transform.position = position;
        clone.transform.localScale = source.transform.localScale;
        foreach (Component component in source.components.Skip(1))
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        return clone;
    }
}

public class GameObject : Object
{
    public static readonly List<GameObject> live = new();
    public readonly List<Component> components = new();
    public string name, tag;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        live.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => live.Find(g => g.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => live.FindAll(g => g.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1f, 1f, 1f);
    public float angle; // radians, counter-clockwise
    public Vector3 up => new Vector3(-MathF.Sin(angle), MathF.Cos(angle), 0f);
}

public class MonoBehaviour : Component { }

public class Camera : Component
{
    public static Camera main => GameObject.live.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
}

public class ParticleSystem : Component { public float emissionRate, startSize; }

public class Rigidbody2D : Component
{
    public Vector2 velocity, force;
    public float drag, angularVelocity, torque;

    public void AddForce(Vector2 force) => this.force += force;
    public void AddTorque(float torque) => this.torque += torque;
}

public static class Physics2D
{
    // One step integrates each body's gathered force and torque, with drag slowing it.
    public static void Simulate(float step)
    {
        foreach (var body in GameObject.live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
        {
            // No gravity is added in this stub, whereas Unity's Physics2D also pulls down each
            // body whose gravity scale is not zero, as by default.
            body.velocity = (body.velocity + body.force * step) * (1f / (1f + body.drag * step));
            body.angularVelocity += body.torque * step;
            body.transform.position += (Vector3)(body.velocity * step);
            body.transform.angle += body.angularVelocity * step;
            (body.force, body.torque) = (new Vector2(), 0f);
        }
    }
}
