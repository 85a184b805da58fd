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
        public static float time { get { return timeValue; } }
        public static float deltaTime { get { return deltaValue; } }
        public static float unscaledTime { get { return unscaledValue; } }
        public static float unscaledDeltaTime { get { return unscaledDeltaValue; } }
        /// <summary>
        /// In this stub, realtimeSinceStartup is the unscaled time summed by Advance over the
        /// simulated frames, unlike Unity, where it is wall-clock time since the player started.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledValue; } }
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

    public interface ILogger {
        bool logEnabled { get; set; }
    }

    public class Logger : ILogger {
        public bool logEnabled { get; set; } = true;
        public void Log(object message) { if (logEnabled) Console.WriteLine(message); }
    }

    public static class Debug {
        static readonly Logger defaultLogger = new Logger();
        public static ILogger logger { get { return defaultLogger; } }
        public static void Log(object message) { defaultLogger.Log(message); }
        /// <summary>
        /// In this stub, LogWarning and LogError print exactly as Log does (and are silenced by the
        /// same logEnabled), unlike Unity, which records them as warnings and errors.
        /// </summary>
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Log(message); }
        // The host plays a release build.
        public static bool isDebugBuild { get { return false; } }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage {
        Arabic, English, 
    }

    public static class Application {
        /// <summary>Set by tests and the host to simulate a device without network.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isFocused { get; internal set; } = true;
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.example.cookinggame"; } }
        public static string installerName { get { return "com.android.vending"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static string persistentDataPath {
            get {
                string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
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
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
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
            // In this stub, a GameObject is made for any path, marked as a placeholder, unlike
            // Unity, which returns null when no asset exists at that path.
            if (type == typeof(GameObject)) return new GameObject(Path.GetFileName(path), true) { placeholder = true };
            // Unlike Unity, which returns null for a missing asset, this stub ignores the path for
            // any other concrete type with a parameterless constructor and returns a new blank
            // instance named after the path's last part.
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>Presses a key for the next frame (the host's "back" is Escape).</summary>
        public static void Press(KeyCode key) { down.Add(key); }
        internal static void EndFrame() { down.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Screen {
        /// <summary>
        /// This stub reports a fixed 1080 by 1920 screen, unlike Unity, which reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class SystemInfo {
        public static string deviceUniqueIdentifier {
            // The same on every start (string.GetHashCode differs from process to process).
            get { return Environment.GetEnvironmentVariable("DEVICE_ID") ?? "device-" + Environment.MachineName.Aggregate(17L, (h, c) => (h * 31 + c) % 100000000).ToString("D8"); }
        }
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string operatingSystem { get { return "Android OS 13 / API-33"; } }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : System.Collections.IEnumerator {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction {
        /// <summary>
        /// This stub finishes every AsyncOperation at once, unlike Unity, where isDone stays false
        /// while the operation is still loading.
        /// </summary>
        public virtual bool isDone { get { return true; } }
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
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager {
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene, buildIndex = Engine.SceneNames.IndexOf(Engine.ActiveScene) }; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(Engine.SceneNames[sceneBuildIndex]); }
    }
}
