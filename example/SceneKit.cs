/*
 * Helpers that build scene content through Host. Obj, Box and Prefab make world objects and
 * prefabs, while UI, Label, Picture and Btn make screen objects. Add attaches a component and then
 * fills its fields from name and value pairs.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds, written as code: objects with their pose, components and serialized
/// values. UI objects sit at screen coordinates (pixels, origin bottom left).
/// </summary>
public static partial class Scenes
{
    static GameObject Obj(string name, Transform parent = null, Vector3? pos = null, Vector3? scale = null, Vector3? euler = null, string tag = null)
    {
        var g = Host.NewObject(name, parent, false, tag);
        // Position and rotation default to zero; a null scale is passed on as it is.
        Host.SetLocalPose(g, pos ?? Vector3.zero, euler ?? Vector3.zero, scale);
        return g;
    }

    /// <summary>An object with a box collider the size of its scale.</summary>
    static GameObject Box(string name, Transform parent, Vector3 pos, Vector3 scale, bool trigger = false, string tag = null)
    {
        var g = Obj(name, parent, pos, scale, null, tag);
        // isTrigger is set even when it is false, so a Box is solid unless the caller asks
        // otherwise.
        Host.SetField(Add<Collider>(g), "isTrigger", trigger);
        return g;
    }

    static GameObject Prefab(string name, Vector3 scale, string tag = null, bool collider = true)
    {
        var g = Host.NewPrefab(name, false, tag);
        Host.SetLocalPose(g, Vector3.zero, Vector3.zero, scale);
        // Callers pass false where a touch ray must reach what lies under the prefab.
        if (collider) Add<Collider>(g);
        return g;
    }

    static T Add<T>(GameObject g, params object[] fields) where T : Component
    {
        var c = (T)Host.AddComponent(g, typeof(T));
        // Arguments are read two at a time, and a trailing name without a value is skipped, so
        // five arguments set two fields.
        for (int i = 0; i + 1 < fields.Length; i += 2) Host.SetField(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    static GameObject UI(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        var g = Host.NewObject(name, parent, true);
        Host.SetLocalPose(g, new Vector3(x, y, 0), Vector3.zero);
        // The object is created first and only then switched off when active is false.
        if (!active) g.SetActive(false);
        return g;
    }

    static Text Label(string name, Transform parent, float x, float y, string text = "", bool active = true)
    {
        var t = Add<Text>(UI(name, parent, x, y, active));
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent, float x, float y, Sprite sprite = null)
    {
        var i = Add<Image>(UI(name, parent, x, y));
        i.sprite = sprite;
        return i;
    }

    static Button Btn(string name, Transform parent, float x, float y, UnityAction onClick = null, string label = null)
    {
        var g = UI(name, parent, x, y);
        Add<Image>(g);
        var b = Add<Button>(g);
        if (onClick != null) b.onClick.AddListener(onClick);
        // The label is a child named Text at the button's own coordinates.
        if (label != null) Label("Text", g.transform, x, y, label);
        return b;
    }

    static Sprite Blank(string name) { return Host.NewSprite(name); }

    static Camera MainCamera(Vector3 pos, Vector3 euler, float size)
    {
        var cam = Add<Camera>(Obj("Main Camera", null, pos, null, euler, "MainCamera"));
        Host.SetField(cam, "orthographicSize", size);
        return cam;
    }
}
