// Stand-in for the Unity engine's UI classes (UnityEngine.UI, UnityEngine.EventSystems, TextAnchor): they hold their values; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine {
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}

namespace UnityEngine.EventSystems {
    public abstract class UIBehaviour : MonoBehaviour {
        // Instantiate copies fields one by one; a copy gets its own events (runtime listeners are not copied, as in Unity).
        int createdAs;
        protected UIBehaviour() { createdAs = GetInstanceID(); }
        internal void Own() { if (createdAs != GetInstanceID()) { createdAs = GetInstanceID(); OnCopied(); } }
        internal virtual void OnCopied() { }

        public bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine.UI {
    public abstract class Graphic : UIBehaviour {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public virtual void SetAllDirty() { }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic {
        public bool maskable { get; set; } = true;
    }

    public class Text : MaskableGraphic {
        string textValue = "";
        public virtual string text { get { return textValue; } set { textValue = value ?? ""; } }
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public Font font { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public float lineSpacing { get; set; } = 1f;
    }

    public class Image : MaskableGraphic {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        float fillAmountValue = 1f;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get { return fillAmountValue; } set { fillAmountValue = Mathf.Clamp01(value); } }
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }

    public class Selectable : UIBehaviour {
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() { return interactable && isActiveAndEnabled; }
        public virtual void Select() { }
    }

    public class Button : Selectable {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent onClickValue = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { Own(); return onClickValue; } set { Own(); onClickValue = value; } }
        internal override void OnCopied() { onClickValue = new ButtonClickedEvent(); }
    }

    public class Toggle : Selectable {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        bool isOnValue;
        ToggleEvent onValueChangedValue = new ToggleEvent();
        public ToggleEvent onValueChanged { get { Own(); return onValueChangedValue; } set { Own(); onValueChangedValue = value; } }
        internal override void OnCopied() { onValueChangedValue = new ToggleEvent(); }
        public ToggleGroup group { get; set; }
        public bool isOn {
            get { return isOnValue; }
            set {
                if (isOnValue == value) return;
                isOnValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : UIBehaviour {
        public bool allowSwitchOff { get; set; }
    }

    public class Slider : Selectable {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        float valueValue;
        SliderEvent onValueChangedValue = new SliderEvent();
        public SliderEvent onValueChanged { get { Own(); return onValueChangedValue; } set { Own(); onValueChangedValue = value; } }
        internal override void OnCopied() { onValueChangedValue = new SliderEvent(); }
        public float minValue { get; set; } = 0f;
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public virtual float value {
            get { return valueValue; }
            set {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (valueValue == v) return;
                valueValue = v;
                onValueChanged.Invoke(v);
            }
        }
        public float normalizedValue {
            get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }
    }

    public class ScrollRect : UIBehaviour {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        Vector2 normalizedPositionValue = new Vector2(0f, 1f);
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public bool inertia { get; set; } = true;
        public Vector2 velocity { get; set; }
        ScrollRectEvent onValueChangedValue = new ScrollRectEvent();
        public ScrollRectEvent onValueChanged { get { Own(); return onValueChangedValue; } set { Own(); onValueChangedValue = value; } }
        internal override void OnCopied() { onValueChangedValue = new ScrollRectEvent(); }
        public Vector2 normalizedPosition {
            get { return normalizedPositionValue; }
            set {
                Vector2 v = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (v == normalizedPositionValue) return;
                normalizedPositionValue = v;
                onValueChanged.Invoke(v);
            }
        }
        public float horizontalNormalizedPosition {
            get { return normalizedPositionValue.x; }
            set { normalizedPosition = new Vector2(value, normalizedPositionValue.y); }
        }
        public float verticalNormalizedPosition {
            get { return normalizedPositionValue.y; }
            set { normalizedPosition = new Vector2(normalizedPositionValue.x, value); }
        }
        public void StopMovement() { velocity = Vector2.zero; }
    }

    public class InputField : Selectable {
        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        string textValue = "";
        SubmitEvent onEndEditValue = new SubmitEvent();
        OnChangeEvent onValueChangedValue = new OnChangeEvent();
        public SubmitEvent onEndEdit { get { Own(); return onEndEditValue; } set { Own(); onEndEditValue = value; } }
        public OnChangeEvent onValueChanged { get { Own(); return onValueChangedValue; } set { Own(); onValueChangedValue = value; } }
        internal override void OnCopied() { onEndEditValue = new SubmitEvent(); onValueChangedValue = new OnChangeEvent(); }
        public int characterLimit { get; set; }
        public Text textComponent { get; set; }
        public string text {
            get { return textValue; }
            set {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == textValue) return;
                textValue = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable {
        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [Serializable]
        public class OptionData {
            public string text;
            public Sprite image;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
        }

        int valueValue;
        List<OptionData> optionsValue = new List<OptionData>();
        DropdownEvent onValueChangedValue = new DropdownEvent();
        public List<OptionData> options { get { Own(); return optionsValue; } set { Own(); optionsValue = value ?? new List<OptionData>(); } }
        public DropdownEvent onValueChanged { get { Own(); return onValueChangedValue; } set { Own(); onValueChangedValue = value; } }
        internal override void OnCopied() { optionsValue = new List<OptionData>(optionsValue); onValueChangedValue = new DropdownEvent(); }
        public Text captionText { get; set; }
        public int value {
            get { return valueValue; }
            set {
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (v == valueValue) return;
                valueValue = v;
                onValueChanged.Invoke(v);
            }
        }
        public void AddOptions(List<string> texts) { foreach (string t in texts) options.Add(new OptionData(t)); }
        public void AddOptions(List<OptionData> data) { options.AddRange(data); }
        public void ClearOptions() { options.Clear(); valueValue = 0; }
        public void RefreshShownValue() {
            if (captionText != null && valueValue < options.Count) captionText.text = options[valueValue].text;
        }
    }
}
