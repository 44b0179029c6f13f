/*
 * These are static helpers the scene builders call to make objects. Make creates a named object,
 * and Place sets its position relative to an optional parent. Shape adds a MeshRenderer with an
 * optional texture, Label adds a text mesh, Button makes a scaled-down shape with a collider, and
 * Box adds a sized collider. Textures, Sounds and Clips build numbered series from a prefix.
 */
using UnityEngine;

/// <summary>
/// What the scene builders share: objects at a local position under a parent, placeholder art
/// with a name, labels, box colliders and animation clips.
/// </summary>
public static class SceneKit
{
    public static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
    {
        var o = new GameObject(name);
        Place(o, x, y, z, parent);
        return o;
    }

    public static void Place(GameObject o, float x, float y, float z, GameObject parent)
    {
        // Parenting comes first, so the coordinates set next are read relative to the parent.
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>An object that shows a texture (or none).</summary>
    public static GameObject Shape(string name, float x, float y, float z, GameObject parent = null, string texture = null)
    {
        GameObject o = Make(name, x, y, z, parent);
        Paint(o, texture);
        return o;
    }

    public static T Paint<T>(GameObject o, string texture) where T : Renderer, new()
    {
        var renderer = o.AddComponent<T>();
        // With a null texture the renderer is still added, but its material gets no texture.
        if (texture != null) renderer.material.mainTexture = new Texture(texture);
        return renderer;
    }

    public static MeshRenderer Paint(GameObject o, string texture) { return Paint<MeshRenderer>(o, texture); }

    public static TextMesh Label(string name, float x, float y, float z, GameObject parent, string text = "")
    {
        GameObject o = Make(name, x, y, z, parent);
        o.AddComponent<MeshRenderer>();
        var mesh = o.AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    /// <summary>A button: a pressable shape at the small scale its script regrows it to, with a collider.</summary>
    public static GameObject Button(string name, float x, float y, float z, GameObject parent, float width, float height)
    {
        // The texture name comes from the button's name, lowercased with spaces turned to
        // underscores. For example, "Button Start" becomes "button_start".
        GameObject button = Shape(name, x, y, z, parent, name.ToLowerInvariant().Replace(' ', '_'));
        // Only x and y shrink to 0.1. The collider size is set separately from width and height.
        button.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        Box(button, width, height, 0.1f);
        return button;
    }

    public static Collider Box(GameObject o, float sx, float sy, float sz, bool trigger = false)
    {
        var box = o.AddComponent<Collider>();
        box.size = new Vector3(sx, sy, sz);
        box.isTrigger = trigger;
        return box;
    }

    public static Texture[] Textures(string prefix, int count, int step = 1)
    {
        var textures = new Texture[count];
        // The step scales the index: prefix "bar_", count 21 and step 5 give bar_0, bar_5, …
        // bar_100.
        for (int i = 0; i < count; i++) textures[i] = new Texture(prefix + (i * step));
        return textures;
    }

    public static AudioClip Sound(string name) { return new AudioClip(name, 0.5f); }

    public static AudioClip[] Sounds(string prefix, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = Sound(prefix + i);
        return clips;
    }

    public static void Clips(Animation animation, float length, params string[] names)
    {
        // Every clip gets the same length, and its name doubles as the key it is added under.
        foreach (string n in names) animation.AddClip(new AnimationClip(n, length), n);
    }

    public static Camera View(GameObject o)
    {
        // Every camera made here gets the same tag, "MainCamera".
        o.tag = "MainCamera";
        return o.AddComponent<Camera>();
    }
}
