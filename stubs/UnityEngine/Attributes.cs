// Stand-in for the Unity engine's inspector attributes and small helpers (UnityException, Handheld, GUI): attributes only mark; GUI draws nothing.
using System;

namespace UnityEngine {
    public abstract class PropertyAttribute : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class TooltipAttribute : PropertyAttribute {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute {
        public readonly float height;
        public SpaceAttribute() { height = 8f; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CreateAssetMenuAttribute : Attribute {
        public string menuName { get; set; }
    }

    public class UnityException : Exception {
        public UnityException() : base("A Unity Runtime error occurred!") { }
        public UnityException(string message) : base(message) { }
    }

    public static class Handheld {
        public static void StopActivityIndicator() { }
    }

    public static class GUI {
        /// <summary>
        /// Draws nothing and always returns false; Unity draws a button and returns true when it is
        /// clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
    }
}
