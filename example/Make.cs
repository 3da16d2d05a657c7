using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds scene objects in code as the editor would lay them out, with blank placeholder art.
/// </summary>
public static class Make
{
    /// <summary>A world object at a local position.</summary>
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    /// <summary>A UI item; on the screen-space canvas its position is in pixels.</summary>
    public static GameObject Ui(string name, Transform parent, float x, float y, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    public static Image Image(GameObject go)
    {
        var img = go.AddComponent<Image>();
        img.sprite = Sprite(go.name);
        return img;
    }

    /// <summary>A UI button with an image; onClick holds the calls the scene wires to it.</summary>
    public static Button Button(string name, Transform parent, float x, float y, UnityAction onClick, bool active = true)
    {
        var go = Ui(name, parent, x, y, active);
        Image(go);
        var b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static BoxCollider Box(GameObject go, float size = 1, bool enabled = true)
    {
        var c = go.AddComponent<BoxCollider>();
        c.size = new Vector3(size, size, size);
        c.enabled = enabled;
        return c;
    }

    /// <summary>An empty marker whose local pose a script copies or tweens to.</summary>
    public static Transform Marker(string name, Transform parent, Vector3 localPos, Vector3 localEuler = default(Vector3))
    {
        var t = Obj(name, parent).transform;
        t.localPosition = localPos;
        t.localEulerAngles = localEuler;
        return t;
    }

    public static Camera Camera(Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = Obj("Main Camera", parent, x, y, z, true, "MainCamera");
        return go.AddComponent<Camera>();
    }

    /// <summary>An inactive holder for prefabs: a copy made by Instantiate stands at the root, active.</summary>
    public static Transform Prefabs(string name = "Prefabs")
    {
        return Obj(name, null, 0, 0, 0, false).transform;
    }

    public static Sprite Sprite(string name) { return new Sprite { name = name }; }
    public static Texture2D Texture(string name) { return new Texture2D(1, 1) { name = name }; }
    public static Material Material(string name) { return new Material(name); }

    public static SpriteRenderer SpriteRenderer(GameObject go)
    {
        var sr = go.AddComponent<SpriteRenderer>();
        sr.sprite = Sprite(go.name);
        return sr;
    }

    public static MeshRenderer Mesh(GameObject go, int materials = 1)
    {
        var mr = go.AddComponent<MeshRenderer>();
        mr.materials = new Material[materials];
        for (int i = 0; i < materials; i++) mr.materials[i] = Material(go.name + i);
        return mr;
    }

    /// <summary>The screen-space canvas, at the screen's bottom left corner.</summary>
    public static Transform Canvas()
    {
        return Ui("Canvas", null, 0, 0).transform;
    }

    /// <summary>The full-screen fade image that every scene holds.</summary>
    public static Fade Fade(Transform canvas)
    {
        var go = Ui("Fade", canvas, Screen.width / 2f, Screen.height / 2f);
        Image(go);
        return go.AddComponent<Fade>();
    }

    /// <summary>Every AudioSource field of the script gets its own source on the script's object.</summary>
    public static void Sounds(MonoBehaviour script)
    {
        foreach (var f in script.GetType().GetFields())
            if (f.FieldType == typeof(AudioSource)) f.SetValue(script, script.gameObject.AddComponent<AudioSource>());
    }

    /// <summary>The inactive loading screen: a bar filled over three seconds that shows ad placement adInt past half and then loads LEVEL_NAME, with three cycling dots.</summary>
    public static GameObject Loading(Transform canvas, int adInt)
    {
        var go = Ui("Loading", canvas, Screen.width / 2f, Screen.height / 2f, false);
        Image(go);
        var loading = go.AddComponent<LoadingManager>();
        loading.imgToFill = Image(Ui("LoadingBar", go.transform, 0, -200));
        loading.imgToFill.fillAmount = 0;
        loading.timeInSeconds = 3;
        loading.startFill = 0;
        loading.endFill = 1;
        loading.adInt = adInt;
        loading.isHideOnComplete = false;
        GameObject Dot(int i) { var d = Ui("Dot" + i, go.transform, 40 * i - 80, -260, false); Image(d); return d; }
        var dots = go.AddComponent<LoadingDotAnim>();
        dots.GO1 = Dot(1);
        dots.GO2 = Dot(2);
        dots.GO3 = Dot(3);
        return go;
    }
}
