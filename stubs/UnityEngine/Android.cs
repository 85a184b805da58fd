// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable): each Java call prints one line and answers a blank value; a runnable given to runOnUiThread runs on the next frame; the install referrer is the setting INSTALL_REFERRER; where the game's plugin answers through UnitySendMessage, the answer reaches the game on the next frame.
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
            // The install referrer that Google Play handed the device (the setting INSTALL_REFERRER), else none.
            if (typeof(T) == typeof(string) && expression.EndsWith(".ReferrerListner.getReferrerData()"))
                return (T)(object)(Environment.GetEnvironmentVariable("INSTALL_REFERRER") ?? "");
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        // The plugin's calls (Class.method) that answer through UnitySendMessage, to the callbacks of the game's AndroidNative object:
        // the gallery with the path of the picked image (the device has no photos: none is picked), a notification with
        // the id it was set under, the share and mail intents with the call they answer (one callback serves them all).
        static readonly Dictionary<string, (string method, Func<string, object[], string> result)> answers =
            new Dictionary<string, (string, Func<string, object[], string>)> {
                ["AndroidNative.showGallery"] = ("ImagePickerCallback", (m, a) => ""),
                ["NotificationHandler.setNotification"] = ("NotificationSetCallback", (m, a) => FormatOne(a[4])),
                ["AndroidNative.shareText"] = ("AndroidNativeCallback", (m, a) => m),
                ["AndroidNative.shareTextOnWhatsapp"] = ("AndroidNativeCallback", (m, a) => m),
                ["AndroidNative.shareImage"] = ("AndroidNativeCallback", (m, a) => m),
                ["AndroidNative.sendMail"] = ("AndroidNativeCallback", (m, a) => m),
            };

        void Invoke(string methodName, object[] args) {
            Print(label + "." + methodName + "(" + Format(args) + ")");
            if (methodName == "runOnUiThread" && args != null)
                foreach (AndroidJavaRunnable r in args.OfType<AndroidJavaRunnable>()) Engine.Post(() => r());
            if (answers.TryGetValue(label.Substring(label.LastIndexOf('.') + 1) + "." + methodName, out var answer))
                UnitySendMessage("AndroidNative", answer.method, answer.result(methodName, args));
        }

        // UnityPlayer.UnitySendMessage: the message reaches the named object on the next frame.
        static void UnitySendMessage(string objectName, string methodName, string message) {
            Engine.Post(() => {
                Print("UnitySendMessage(" + objectName + ", " + methodName + ", " + message + ")");
                GameObject go = GameObject.Find(objectName);
                if (go == null) Console.WriteLine("[Android] SendMessage: object " + objectName + " not found!");
                else go.SendMessage(methodName, message);
            });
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
        public T GetStatic<T>(string fieldName) { return Answer<T>(label + "." + fieldName); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className, false) { }
    }
}
