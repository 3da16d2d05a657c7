// Stand-in for the iTween plug-in: MoveTo, RotateTo and ScaleTo tween a transform over engine time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeInOutBack }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Hashtable args;
    bool local, started, stopped;
    float time = 1f, elapsed;
    /// <summary>
    /// The default ease here is linear, while the iTween plug-in defaults to easeOutExpo.
    /// </summary>
    EaseType ease = EaseType.linear;
    Vector3 from, to, end;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        // A new tween of the same kind replaces the one running on the object.
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind && !old.stopped) { old.stopped = true; Destroy(old); }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.local = args["islocal"] is bool b && b;
        if (args["time"] != null) tween.time = Convert.ToSingle(args["time"]);
        // Only an EaseType value is read; iTween also accepts the ease type's name as a string,
        // which is ignored here.
        if (args["easetype"] is EaseType e) tween.ease = e;
    }

    Vector3 Read()
    {
        if (kind == Kind.Move) return local ? transform.localPosition : transform.position;
        if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
        return transform.localScale;
    }

    void Write(Vector3 v)
    {
        if (kind == Kind.Move) { if (local) transform.localPosition = v; else transform.position = v; }
        else if (kind == Kind.Rotate) { if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; }
        else transform.localScale = v;
    }

    // Captures the start and target values, as the plug-in does in Start.
    void Begin()
    {
        from = Read();
        end = from;
        object v = args[kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : "scale"];
        if (v is Vector3 vec) end = vec;
        else if (v is Transform t) end = local ? t.localPosition : t.position;
        // Of the single-axis keys only x and y are read; iTween also honours z, delay, speed and
        // oncomplete, which have no effect here.
        if (args["x"] != null) end.x = Convert.ToSingle(args["x"]);
        if (args["y"] != null) end.y = Convert.ToSingle(args["y"]);
        to = end;
        if (kind == Kind.Rotate)
            to = new Vector3(from.x + Mathf.DeltaAngle(from.x, end.x),
                             from.y + Mathf.DeltaAngle(from.y, end.y),
                             from.z + Mathf.DeltaAngle(from.z, end.z));
    }

    void Update()
    {
        if (stopped) return;
        if (!started) { started = true; Begin(); }
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            Write(end);
            stopped = true;
            Destroy(this);
            return;
        }
        Write(from + (to - from) * Ease(elapsed / time));
    }

    // Penner's easing equations on a 0..1 scale.
    float Ease(float t)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case EaseType.easeOutBack:
                t -= 1f;
                return t * t * ((s + 1f) * t + s) + 1f;
            case EaseType.easeInOutBack:
                const float s2 = s * 1.525f;
                t *= 2f;
                if (t < 1f) return 0.5f * (t * t * ((s2 + 1f) * t - s2));
                t -= 2f;
                return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
            default:
                return t;
        }
    }
}
