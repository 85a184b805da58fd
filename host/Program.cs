// The start: plays the engine's part for the game's scripts. It builds the Splash scene from the lists in Scenes.cs,
// runs frames and reads typed commands from standard input (tap, back, wait, show, focus, quit).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static int Main(string[] args) {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
            string reply = Run(line);
            if (reply != null) Console.WriteLine(reply);
        }
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>Points the engine at the scene lists and builds the first scene.</summary>
    public static void Start() {
        Settings.Start();
        Engine.SceneNames = Scenes.Names;
        Engine.SceneBuilder = Scenes.Build;
        Engine.ArrayLengths = Scenes.ArrayLengths;
        Engine.ChildCounts = Scenes.ChildCounts;
        Engine.LoadSceneNow("Splash");
        Engine.Frame();
    }

    /// <summary>Runs one typed command; returns the line to print, or null.</summary>
    public static string Run(string line) {
        string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        switch (words[0]) {
            case "tap": return Tap(words);
            case "back":
                Input.Press(KeyCode.Escape);
                Engine.Frame();
                return null;
            case "wait":
                if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                    return "wait needs a number of seconds, e.g. wait 1";
                for (int i = 0, n = (int)Math.Round(seconds / Engine.FrameTime); i < n && !Engine.QuitRequested; i++) Engine.Frame();
                return null;
            case "show":
                return Show();
            case "focus":
                Engine.Broadcast("OnApplicationFocus", true);
                Engine.Frame();
                return null;
            case "quit":
                Engine.QuitRequested = true;
                return null;
            default:
                return "unknown command '" + words[0] + "': use tap <object> <method> [argument], back, wait <seconds>, show, focus or quit";
        }
    }

    static string Tap(string[] words) {
        if (words.Length < 3 || words.Length > 4) return "tap needs an object and a method: tap <object> <method> [argument]";
        // "Parent/Child" names an object by the end of its path, as GameObject.Find does: rows of a list share a name.
        string[] path = words[1].Split('/');
        var named = Engine.Live().Where(g => PathEndsWith(g.transform, path)).ToList();
        if (named.Count == 0) return "no object named '" + words[1] + "' in scene " + Engine.ActiveScene;
        GameObject target = named.FirstOrDefault(g => g.activeInHierarchy);
        if (target == null) return "'" + words[1] + "' is not active";
        bool found = target.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Any(m => m.Name == words[2]));
        if (!found) return "'" + words[1] + "' has no method " + words[2];
        target.SendMessage(words[2], words.Length == 4 ? words[3] : null, SendMessageOptions.DontRequireReceiver);
        Engine.Frame();
        return null;
    }

    static bool PathEndsWith(Transform t, string[] path) {
        for (int i = path.Length - 1; ; i--) {
            if (t.name != path[i]) return false;
            if (i == 0) return true;
            t = t.parent;
            if (t == null) return false;
        }
    }

    static string Show() {
        var lines = Engine.Live().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Text>())
            .Where(t => t.enabled && !string.IsNullOrEmpty(t.text))
            .Select(t => t.gameObject.name + ": " + t.text.Replace("\n", " "))
            .ToList();
        return lines.Count == 0 ? "(no text on screen)" : string.Join("\n", lines);
    }
}
