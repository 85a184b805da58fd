// The scene lists: for each scene name, the GameObjects the start builds and the component types each carries,
// and the lengths of the serialized arrays that the code indexes. The plainest form of the game's scenes: no layout.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
    public static readonly List<string> Names = new List<string> {
        "Splash", "AgreementScene", "MainMenu",
        "City1", "City2", "City3", "City4", "City5", "City6", "City7", "City8", "City9", "City10", "City11", "City12", "City13", "City14",
    };

    static readonly Dictionary<string, (string obj, Type[] components)[]> lists = new Dictionary<string, (string, Type[])[]> {
        ["Splash"] = new (string, Type[])[] {
        },
    };

    public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int> {
    };

    public static void Build(string scene) {
        if (!lists.TryGetValue(scene, out var list)) {
            Console.WriteLine("[host] scene " + scene + " has no list: it is empty");
            return;
        }
        foreach (var (obj, components) in list) {
            var go = new GameObject(obj);
            foreach (Type t in components) go.AddComponent(t);
        }
    }
}
