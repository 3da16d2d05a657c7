using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's hand: taps, holds, presses, drags and keys, each followed by the frames it takes.
/// </summary>
public static class Player
{
    public static void Wait(float seconds) { Host.RunSeconds(seconds); }

    static GameObject Live(string name)
    {
        GameObject go = Host.Find(name);
        if (go == null || !go.activeInHierarchy) throw new ArgumentException("No active object " + name);
        return go;
    }

    /// <summary>Clicks the UI button: its onClick runs when it is interactable.</summary>
    public static void Tap(string name)
    {
        Button b = Live(name).GetComponent<Button>();
        if (b == null || !b.interactable || !b.enabled) throw new ArgumentException(name + " is not a clickable button");
        Host.Guard(() => { b.onClick.Invoke(); return null; });
        Host.Frame();
    }

    /// <summary>Presses a UI item and keeps the pointer down; its pointer-down handlers hang on its onClick.</summary>
    public static void Hold(string name)
    {
        GameObject go = Live(name);
        Host.MoveMouse(Host.ScreenPointOf(go));
        Host.Guard(() => { go.GetComponent<Button>().onClick.Invoke(); return null; });
        Host.Press();
        Host.Frame();
    }

    /// <summary>Puts the pointer on the object and presses.</summary>
    public static void Press(string name)
    {
        Host.MoveMouse(Host.ScreenPointOf(Live(name)));
        Host.Press();
        Host.Frame();
    }

    /// <summary>Moves the held pointer onto the object over a few frames.</summary>
    public static void Drag(string name)
    {
        Vector3 from = Input.mousePosition, to = Host.ScreenPointOf(Live(name));
        for (int i = 1; i <= 10; i++)
        {
            Host.MoveMouse(Vector3.Lerp(from, to, i / 10f));
            Host.Frame();
        }
    }

    public static void Release()
    {
        Host.Release();
        Host.Frame();
    }

    public static void Key(string key)
    {
        Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), key, true));
        Host.Frame();
    }

    public static string Show(string name)
    {
        GameObject go = Host.Find(name);
        if (go == null) return name + ": none";
        string shown = name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " position " + go.transform.position + " scale " + go.transform.localScale;
        Image image = go.GetComponent<Image>();
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        Sprite sprite = image != null ? image.sprite : sr != null ? sr.sprite : null;
        if (sprite != null) shown += " sprite " + sprite.name;
        Renderer r = go.GetComponent<Renderer>();
        if (r != null)
            foreach (Material m in r.materials)
                shown += "; material " + m.name + " texture " + (m.mainTexture == null ? "none" : m.mainTexture.name) + " colour " + m.GetColor("_Color");
        return shown;
    }
}
