// Stand-in for Unity's UI components (UnityEngine.UI) and UnityEvent (UnityEngine.Events), written from the game's calls.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Listeners run in the order added; one added or removed during Invoke takes effect next time.
    // [Serializable] so that Instantiate gives a copy its own list (holding the same listeners).
    [System.Serializable]
    public class UnityEventBase<TAction> where TAction : System.Delegate
    {
        protected readonly List<TAction> listeners = new List<TAction>();
        public void AddListener(TAction call) { if (call != null) listeners.Add(call); }
        public void RemoveListener(TAction call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        protected TAction[] Snapshot() => listeners.ToArray();
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke() { foreach (var l in Snapshot()) l(); }
    }

    [System.Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) { foreach (var l in Snapshot()) l(arg0); }
    }
}

namespace UnityEngine
{
    public class Font : Object { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        Material mat;
        /// <summary>Never null: a fresh material is made on first use.</summary>
        public Material material { get => mat ??= new Material(); set => mat = value; }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public float lineSpacing = 1f;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }

    public class Image : Graphic
    {
        float fill = 1f;
        /// <summary>Kept within 0 to 1.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class RawImage : Graphic { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>Setting isOn to a different value sends onValueChanged, as a tap does.</summary>
    public class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on = true;
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(on); } }
    }

    /// <summary>value is kept within minValue..maxValue; a change sends onValueChanged.</summary>
    public class Slider : Selectable
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float min = 0f, max = 1f, val = 0f;
        public float minValue { get => min; set { min = value; this.value = val; } }
        public float maxValue { get => max; set { max = value; this.value = val; } }
        public float value
        {
            get => val;
            set { float v = Mathf.Clamp(value, min, max); if (v == val) return; val = v; onValueChanged.Invoke(val); }
        }
    }

    /// <summary>Setting text to a different string sends onValueChanged.</summary>
    public class InputField : Selectable
    {
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        string txt = "";
        public string text { get => txt; set { value ??= ""; if (value == txt) return; txt = value; onValueChanged.Invoke(txt); } }
    }

    /// <summary>Setting value to a different index sends onValueChanged.</summary>
    public class Dropdown : Selectable
    {
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        int val;
        public int value { get => val; set { if (value == val) return; val = value; onValueChanged.Invoke(val); } }
    }

    /// <summary>Normalized positions are plain numbers (1 = top, 0 = left), not clamped.</summary>
    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition = 1f;
        public float horizontalNormalizedPosition = 0f;
    }
}
