// Stand-in for the Unity engine's static services: Time, Debug, Application, PlayerPrefs (kept in a file of the data folder), Resources (text from src/Resources, blank art), SceneManager, Input, Screen, SystemInfo and the yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
    public static class Time {
        static float timeValue, unscaledValue, deltaValue, unscaledDeltaValue;
        static int frames;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int targetFrameRate;
        public static float time { get { return timeValue; } }
        public static float deltaTime { get { return deltaValue; } }
        public static float unscaledTime { get { return unscaledValue; } }
        public static float unscaledDeltaTime { get { return unscaledDeltaValue; } }
        public static float realtimeSinceStartup { get { return unscaledValue; } }
        public static float timeSinceLevelLoad { get { return timeValue; } }
        public static float smoothDeltaTime { get { return deltaValue; } }
        public static float fixedTime { get { return timeValue; } }
        public static int frameCount { get { return frames; } }

        internal static void Advance(float dt) {
            frames++;
            unscaledDeltaValue = dt;
            unscaledValue += dt;
            deltaValue = dt * timeScale;
            timeValue += deltaValue;
        }
        internal static void ResetClock() { timeValue = unscaledValue = deltaValue = unscaledDeltaValue = 0; frames = 0; timeScale = 1f; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogger {
        bool logEnabled { get; set; }
        void Log(object message);
    }

    public class Logger : ILogger {
        public bool logEnabled { get; set; } = true;
        public void Log(object message) { if (logEnabled) Console.WriteLine(message); }
    }

    public static class Debug {
        static readonly Logger defaultLogger = new Logger();
        public static ILogger logger { get { return defaultLogger; } }
        public static ILogger unityLogger { get { return defaultLogger; } }
        public static bool isDebugBuild { get { return false; } }
        public static void Log(object message) { defaultLogger.Log(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogWarning(object message, Object context) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogError(object message, Object context) { Log(message); }
        public static void LogErrorFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogException(Exception exception) { Engine.LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Log("Assertion failed"); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
        French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish,
        Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
        ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public static class Application {
        /// <summary>Set by tests and the host to simulate a device without network.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get; internal set; } = true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }
        public static string version { get { return Environment.GetEnvironmentVariable("GAME_VERSION") ?? "1.0"; } }
        public static string identifier { get { return "com.example.cookinggame"; } }
        public static string bundleIdentifier { get { return identifier; } }
        public static string productName { get { return "Cooking Game"; } }
        public static string companyName { get { return "Publisher"; } }
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static string installerName { get { return "com.android.vending"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return persistentDataPath; } }
        public static string persistentDataPath {
            get {
                string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static string loadedLevelName { get { return Engine.ActiveScene; } }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class PlayerPrefs {
        static Dictionary<string, object> values;
        static bool dirty;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values {
            get {
                if (values == null) Load();
                return values;
            }
        }

        static void Load() {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath))) {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject()) {
                    JsonElement v = p.Value;
                    string kind = v[0].GetString();
                    if (kind == "i") values[p.Name] = v[1].GetInt32();
                    else if (kind == "f") values[p.Name] = v[1].GetSingle();
                    else values[p.Name] = v[1].GetString();
                }
            }
        }

        internal static void Reload() { values = null; dirty = false; }

        internal static void Flush() {
            if (!dirty) return;
            dirty = false;
            Dictionary<string, object> all = Values;
            using (var stream = File.Create(FilePath))
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true })) {
                w.WriteStartObject();
                foreach (var kv in all) {
                    w.WriteStartArray(kv.Key);
                    switch (kv.Value) {
                        case int i: w.WriteStringValue("i"); w.WriteNumberValue(i); break;
                        case float f: w.WriteStringValue("f"); w.WriteNumberValue(f); break;
                        default: w.WriteStringValue("s"); w.WriteStringValue((string)kv.Value); break;
                    }
                    w.WriteEndArray();
                }
                w.WriteEndObject();
            }
        }

        static void Set(string key, object value) { Values[key] = value; dirty = true; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) dirty = true; }
        public static void DeleteAll() { Values.Clear(); dirty = true; }
        public static void Save() { dirty = true; Flush(); }
    }

    public class TextAsset : Object {
        string textValue;
        byte[] bytesValue;
        public TextAsset() : this("") { }
        public TextAsset(string text) { textValue = text; }
        internal TextAsset(byte[] data) { bytesValue = data; textValue = System.Text.Encoding.UTF8.GetString(data); }
        public string text { get { return textValue; } }
        public byte[] bytes { get { return bytesValue ?? System.Text.Encoding.UTF8.GetBytes(textValue); } }
        public override string ToString() { return textValue; }
    }

    public static class Resources {
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };

        static TextAsset LoadText(string path) {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in textExtensions) {
                string file = Path.Combine(root, path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static Object Load(string path) { return LoadText(path); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type) {
            if (type == typeof(TextAsset) || type == typeof(Object)) return LoadText(path);
            if (type == typeof(GameObject)) return new GameObject(Path.GetFileName(path), true) { placeholder = true };
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324 }

    public static class Input {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>Presses a key for the next frame (the host's "back" is Escape).</summary>
        public static void Press(KeyCode key) { down.Add(key); }
        internal static void EndFrame() { down.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
    }

    public static class Screen {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 420f; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo {
        public static string deviceUniqueIdentifier {
            // The same on every start (string.GetHashCode differs from process to process).
            get { return Environment.GetEnvironmentVariable("DEVICE_ID") ?? "device-" + Environment.MachineName.Aggregate(17L, (h, c) => (h * 31 + c) % 100000000).ToString("D8"); }
        }
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string deviceName { get { return "Stand-in Device"; } }
        public static string operatingSystem { get { return "Android OS 13 / API-33"; } }
        public static int systemMemorySize { get { return 4096; } }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : System.Collections.IEnumerator {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction {
        public virtual bool isDone { get { return true; } }
        public virtual float progress { get { return isDone ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction {
        internal Func<bool> isDone;
    }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class WaitForSecondsRealtime : CustomYieldInstruction {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return !string.IsNullOrEmpty(name); }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager {
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene, buildIndex = Engine.SceneNames.IndexOf(Engine.ActiveScene) }; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(Engine.SceneNames[sceneBuildIndex]); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { Engine.LoadScene(sceneName); return new AsyncOperation(); }
        public static int sceneCountInBuildSettings { get { return Engine.SceneNames.Count; } }
    }
}
