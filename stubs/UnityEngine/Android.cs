// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable): each Java call prints one line and answers a blank value; a runnable given to runOnUiThread runs on the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable {
        // Every line printed, in order (for tests).
        public static readonly List<string> Calls = new List<string>();

        // What this object stands for: a class name, or the expression that returned it.
        internal readonly string label;

        public AndroidJavaObject(string className, params object[] args) : this(className) {
            Print("new " + className + "(" + Format(args) + ")");
        }
        internal AndroidJavaObject(string label, bool unused) : this(label) { }
        AndroidJavaObject(string label) { this.label = label; }

        static void Print(string line) {
            Calls.Add(line);
            Console.WriteLine("[Android] " + line);
        }

        static string Format(object[] args) {
            if (args == null) return "";
            return string.Join(", ", args.Select(FormatOne));
        }
        static string FormatOne(object a) {
            if (a == null) return "null";
            if (a is bool b) return b ? "true" : "false";
            if (a is AndroidJavaObject o) return o.label;
            if (a is AndroidJavaRunnable) return "Runnable";
            if (a is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return a.ToString();
        }

        static T Answer<T>(string expression) {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(expression, false);
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        void Invoke(string methodName, object[] args) {
            Print(label + "." + methodName + "(" + Format(args) + ")");
            if (methodName == "runOnUiThread" && args != null)
                foreach (AndroidJavaRunnable r in args.OfType<AndroidJavaRunnable>()) Engine.Post(() => r());
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) {
            Invoke(methodName, args);
            return Answer<T>(label + "." + methodName + "()");
        }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) {
            Invoke(methodName, args);
            return Answer<T>(label + "." + methodName + "()");
        }
        public T Get<T>(string fieldName) { return Answer<T>(label + "." + fieldName); }
        public void Set<T>(string fieldName, T value) { }
        public T GetStatic<T>(string fieldName) { return Answer<T>(label + "." + fieldName); }
        public void SetStatic<T>(string fieldName, T value) { }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className, false) { }
    }
}
