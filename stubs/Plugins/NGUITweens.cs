// Stand-in for NGUI's tween components (UITweener, TweenPosition, TweenRotation, TweenScale).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;

    readonly List<Action> onFinished = new List<Action>();
    bool started;
    float startTime;

    public void AddOnFinished(Action callback)
    {
        if (!onFinished.Contains(callback)) onFinished.Add(callback);
    }

    void OnEnable() { started = false; }

    void Update()
    {
        if (!started) { started = true; startTime = Time.time + delay; }
        if (Time.time < startTime) return;
        // The factor is linear in Time.time, so it follows Time.timeScale and applies no curve;
        // NGUI's UITweener shapes it with animationCurve and by default ignores the time scale.
        float factor = duration > 0f ? (Time.time - startTime) / duration : 1f;
        if (style == Style.Loop)
        {
            factor %= 1f;
        }
        else if (style == Style.PingPong)
        {
            factor %= 2f;
            if (factor > 1f) factor = 2f - factor;
        }
        else if (factor >= 1f)
        {
            Sample(1f);
            enabled = false;
            foreach (Action callback in onFinished.ToArray()) callback();
            return;
        }
        Sample(factor);
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f)
    {
        transform.localEulerAngles = new Vector3(Mathf.Lerp(from.x, to.x, f),
                                                 Mathf.Lerp(from.y, to.y, f),
                                                 Mathf.Lerp(from.z, to.z, f));
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}
