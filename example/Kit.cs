// Building blocks for the scenes: what the editor's scene files and prefabs hold for the engine is
// built here in code. Wire fills a component's unwired object fields as the scene would.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
    public static GameObject Obj(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    public static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = null)
    {
        GameObject go = Obj(name, parent, tag);
        go.transform.localPosition = position;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    public static T Make<T>(string name, Transform parent = null, string tag = null) where T : Component, new() =>
        Obj(name, parent, tag).AddComponent<T>();

    public static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A button with a child Text, its label, and a handler.</summary>
    public static Button Btn(string name, Transform parent, UnityAction onClick = null, string label = null)
    {
        var button = Make<Button>(name, parent);
        Add<Image>(button.gameObject);
        Make<Text>("Text", button.transform).text = label ?? name;
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    public static Slider Slide(Slider slider, float min, float max, UnityAction<float> onChange = null)
    {
        slider.minValue = min;
        slider.maxValue = max;
        if (onChange != null) slider.onValueChanged.AddListener(onChange);
        return slider;
    }

    public static SphereCollider Sphere(GameObject go, float radius, bool trigger = true)
    {
        var c = go.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = true)
    {
        var c = go.AddComponent<BoxCollider>();
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>An effect that ends itself after its duration, as a finished particle system does.</summary>
    public static GameObject Effect(string name, float duration = 1f, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        var ps = go.AddComponent<ParticleSystem>();
        ps.duration = duration;
        ps.destroyWhenDone = true;
        return go;
    }

    /// <summary>
    /// Gives each public GameObject or component field that is still null a child object of its own,
    /// named after the field, holding that component (buttons get a child Text), as a scene would.
    /// </summary>
    public static T Wire<T>(T component, Transform parent = null) where T : Component
    {
        parent = parent ?? component.transform;
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(component) is UnityEngine.Object o && o != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(component, Obj(f.Name, parent));
            else if (f.FieldType == typeof(Button)) f.SetValue(component, Btn(f.Name, parent));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != typeof(Transform))
            {
                GameObject go = Obj(f.Name, parent);
                var made = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(go, null);
                f.SetValue(component, made);
            }
        }
        return component;
    }
}
