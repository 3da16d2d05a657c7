// Stand-in for the game engine's UI, events and ads namespace (UnityEngine.UI, .Events, .Advertisements).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        /// <summary>
        /// Unlike Unity's UnityEvent, this one offers no RemoveListener or RemoveAllListeners.
        /// </summary>
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg) { foreach (var c in calls.ToArray()) c(arg); }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Present only so that the namespace exists; no ad is served through it.</summary>
    public static class Advertisement { }
}

namespace UnityEngine
{
    public class CanvasRenderer
    {
        float alpha = 1;
        public float GetAlpha() { return alpha; }
        public void SetAlpha(float a) { alpha = a; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public CanvasRenderer canvasRenderer = new CanvasRenderer();
        float fadeFrom, fadeTo, fadeTime, fadeDuration = -1;

        /// <summary>Fades the alpha on the clock while the graphic is enabled.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // ignoreTimeScale is ignored: the fade always advances by Time.deltaTime, whereas
            // Unity uses unscaled time when it is true.
            fadeDuration = -1;
            if (duration <= 0) { canvasRenderer.SetAlpha(alpha); return; }
            fadeFrom = canvasRenderer.GetAlpha(); fadeTo = alpha; fadeTime = 0; fadeDuration = duration;
        }

        void Update()
        {
            if (fadeDuration <= 0) return;
            fadeTime += Time.deltaTime;
            canvasRenderer.SetAlpha(Mathf.Lerp(fadeFrom, fadeTo, fadeTime / fadeDuration));
            if (fadeTime >= fadeDuration) fadeDuration = -1;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0, maxValue = 1;
        float _value;

        /// <summary>Setting a new value raises onValueChanged.</summary>
        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
