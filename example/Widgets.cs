using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds objects the way the inspector and the prefab files would: a named child with a component,
/// and the one helper that fills a script's public widget fields with children of their names.
/// </summary>
public static class Widgets
{
    public static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    public static T Add<T>(Transform parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// Fills every empty public field of the script whose type is a component or GameObject (or an
    /// array of them) with new children of parent. A field's object is named by names[field] when
    /// the scripts look it up by name (one name per array slot), else after the field (arrays add
    /// their index); lengths gives the size of an array the script leaves unsized.
    /// </summary>
    public static void Fill(Component script, Transform parent, Dictionary<string, string[]> names, Dictionary<string, int> lengths)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
            if (f.GetCustomAttribute<HideInInspector>() != null) continue;
            string[] n;
            names.TryGetValue(f.Name, out n);
            if (f.FieldType.IsArray)
            {
                Array a = (Array)f.GetValue(script);
                int len;
                bool sized = lengths.TryGetValue(f.Name, out len);
                if (a == null || sized && a.Length != len)
                {
                    a = Array.CreateInstance(t, sized ? len : n != null ? n.Length : 0);
                    f.SetValue(script, a);
                }
                for (int i = 0; i < a.Length; i++)
                    if (a.GetValue(i) == null) a.SetValue(Make(t, parent, n != null && i < n.Length ? n[i] : f.Name + i), i);
            }
            else if (f.GetValue(script) as UnityEngine.Object == null)
                f.SetValue(script, Make(t, parent, n != null ? n[0] : f.Name));
        }
    }

    static object Make(Type t, Transform parent, string name)
    {
        GameObject existing = null;
        foreach (Transform c in parent) if (c.name == name) existing = c.gameObject;
        GameObject go = existing ?? Child(parent, name);
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        return go.GetComponent(t) ?? go.AddComponent(t);
    }

    /// <summary>Names n+first ... for a run of numbered widgets: Numbered(8, 3, "_StatPlus_Button").</summary>
    public static string[] Numbered(int first, int count, string suffix)
    {
        string[] s = new string[count];
        for (int i = 0; i < count; i++) s[i] = (first + i) + suffix;
        return s;
    }

    /// <summary>A box collider the size of the given extents.</summary>
    public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider b = go.AddComponent<BoxCollider>();
        b.center = center; b.size = size; b.isTrigger = trigger;
        return b;
    }
}
