// Stand-in for the Unity engine, written for this project: not Unity's code, only what the game's
// scripts call and what the host (the example, the tests) needs. Objects, components and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

    // Gone at the end of the frame, with its children.
    public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

    public static T Instantiate<T>(T original) where T : Object => Instantiate(original, (Transform)null);

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        T copy = Instantiate(original);
        Transform transform = copy is GameObject gameObject ? gameObject.transform : ((Component)(Object)copy).transform;
        transform.position = position;
        transform.rotation = rotation;
        return copy;
    }

    // Copies the object (or a component's object) with its components and children, then points
    // every reference inside the copy that names a part of the original at the part's copy.
    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        Dictionary<Object, Object> copies = new();
        GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
        Copy(source, copies);
        GameObject root = (GameObject)copies[source];
        foreach (Object copy in copies.Values)
        {
            for (Type type = copy.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is Object part && copies.ContainsKey(part))
                    {
                        field.SetValue(copy, copies[part]);
                    }
                    else if (value is Object[] parts)
                    {
                        Array array = (Array)parts.Clone();
                        for (int i = 0; i < parts.Length; i++)
                        {
                            if (parts[i] != null && copies.ContainsKey(parts[i]))
                            {
                                array.SetValue(copies[parts[i]], i);
                            }
                        }
                        field.SetValue(copy, array);
                    }
                }
            }
        }
        root.prefab = false;
        root.transform.parent = parent;
        return (T)copies[original];
    }

    static Transform Copy(GameObject source, Dictionary<Object, Object> copies)
    {
        GameObject gameObject = (GameObject)source.MemberwiseClone();
        copies[source] = gameObject;
        gameObject.components = source.components.Select(c => (Component)(copies[c] = (Component)c.MemberwiseClone())).ToList();
        Transform transform = (Transform)copies[source.transform];
        transform.children = source.transform.children.Select(child => Copy(child.gameObject, copies)).ToList();
        Engine.objects.Add(gameObject);
        return transform;
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        return Engine.objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().ToArray();
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    // Set by the host: a prefab never starts, updates or touches anything; its copies do.
    public bool prefab;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    internal bool live => activeSelf && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.live);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T GetComponentInParent<T>() where T : Component
    {
        return GetComponent<T>() ?? (transform.parent == null ? null : transform.parent.gameObject.GetComponentInParent<T>());
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion rotation;
    internal List<Transform> children = new();
    Transform parentTransform;

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void Rotate(float x, float y, float z) => rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z);
}
