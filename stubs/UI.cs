// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: the UI components
// that the scripts call. Nothing is drawn; texts, colours, values and listeners are kept.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }

        internal override UnityEventBase Copy()
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }

        internal override UnityEventBase Copy()
        {
            var copy = (UnityEvent<T0>)Activator.CreateInstance(GetType());
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only the namespace is used; scenes load through Application.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        float alpha = 1f, fadeFrom, fadeTo = 1f, fadeTime, fadeDuration;
        bool fadeRealTime;

        /// <summary>The alpha that CrossFadeAlpha fades, apart from the colour's own.</summary>
        public float canvasAlpha => alpha;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = this.alpha;
            fadeTo = alpha;
            fadeTime = 0;
            fadeDuration = duration;
            fadeRealTime = ignoreTimeScale;
            if (duration <= 0) this.alpha = alpha;
        }

        internal override void EngineUpdate()
        {
            if (alpha == fadeTo) return;
            fadeTime += fadeRealTime ? Engine.FrameTime : Time.deltaTime;
            alpha = Mathf.Lerp(fadeFrom, fadeTo, fadeDuration <= 0 ? 1 : fadeTime / fadeDuration);
        }
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
    }

    public class Image : Graphic { }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        /// <summary>
        /// Nothing here raises onClick from input, and interactable is never read, so a script or
        /// the host must call Invoke, whereas Unity's Button invokes it on a click while
        /// interactable.
        /// </summary>
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float min, max = 1f, current;

        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }

        /// <summary>Kept within minValue and maxValue; a change is sent to onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                float clamped = Mathf.Clamp(value, min, max);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(current);
            }
        }
    }

    public class CanvasGroup : Component
    {
        /// <summary>
        /// A stored number only, which changes no Graphic's alpha, whereas Unity's CanvasGroup
        /// multiplies it into the alpha of everything below it.
        /// </summary>
        public float alpha = 1f;
    }

    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();

        protected RectTransform rectTransform => GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();

        public virtual void CalculateLayoutInputHorizontal() { }

        /// <summary>The frame loop asks each enabled layout group for its layout once a frame.</summary>
        internal override void EngineUpdate()
        {
            if (enabled) CalculateLayoutInputHorizontal();
        }
    }

    /// <summary>
    /// cellSize and spacing are only kept and no child is moved, whereas Unity's GridLayoutGroup
    /// places its children in cells.
    /// </summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
    }
}
