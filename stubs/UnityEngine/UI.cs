// Stand-in for the Unity engine's UI classes (UnityEngine.UI, UnityEngine.EventSystems, TextAnchor): they hold their values; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine {
    public enum TextAnchor { UpperLeft, MiddleLeft, MiddleRight, LowerLeft, LowerRight }
}

namespace UnityEngine.EventSystems {
    public abstract class UIBehaviour : MonoBehaviour {
        // Instantiate copies fields one by one; a copy gets its own events (runtime listeners are not copied, as in Unity).
        int createdAs;
        protected UIBehaviour() { createdAs = GetInstanceID(); }
        internal void Own() { if (createdAs != GetInstanceID()) { createdAs = GetInstanceID(); OnCopied(); } }
        internal virtual void OnCopied() { }

    }
}

namespace UnityEngine.UI {
    public abstract class Graphic : UIBehaviour {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public abstract class MaskableGraphic : Graphic {
    }

    public class Text : MaskableGraphic {
        string textValue = "";
        public virtual string text { get { return textValue; } set { textValue = value ?? ""; } }
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
    }

    public class Image : MaskableGraphic {
        float fillAmountValue = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fillAmountValue; } set { fillAmountValue = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic {
    }

    public class Selectable : UIBehaviour {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent onClickValue = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { Own(); return onClickValue; } set { Own(); onClickValue = value; } }
        internal override void OnCopied() { onClickValue = new ButtonClickedEvent(); }
    }

    public class Slider : Selectable {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        SliderEvent onValueChangedValue = new SliderEvent();
        internal override void OnCopied() { onValueChangedValue = new SliderEvent(); }
    }

    public class ScrollRect : UIBehaviour {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        ScrollRectEvent onValueChangedValue = new ScrollRectEvent();
        internal override void OnCopied() { onValueChangedValue = new ScrollRectEvent(); }
    }

    public class Dropdown : Selectable {
        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [Serializable]
        public class OptionData {
            public OptionData() { }
        }

        List<OptionData> optionsValue = new List<OptionData>();
        DropdownEvent onValueChangedValue = new DropdownEvent();
        /// <summary>
        /// The copy gets its own list but shares the OptionData items in it; Unity's Instantiate
        /// gives the copy new ones.
        /// </summary>
        internal override void OnCopied() { optionsValue = new List<OptionData>(optionsValue); onValueChangedValue = new DropdownEvent(); }
    }
}
