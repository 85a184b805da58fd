using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, in a fresh data folder of its own.
static class TestGame {
    public static string Start() {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        Program.Start();
        return dir;
    }

    public static void Wait(float seconds) { Program.Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
}
