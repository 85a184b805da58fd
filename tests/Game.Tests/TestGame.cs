/*
 * Starts the game for a test in a new data folder, with the static fields of the game's and the
 * engine's assemblies put back to their first values, because every test shares one process and
 * the assembly attribute makes them run one at a time. A module initializer snapshots each static
 * field once as a deep copy. Each StartIn then resets the engine, restores that snapshot, marks
 * the network reachable and starts the program. Wait advances the game clock through the program's
 * own wait command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, in a fresh data folder of its own, with the static state of the game and the
// SDK stand-ins as a new process has it (tests share one process).
static class TestGame {
    /// <summary>
    /// The folder name is a new GUID, so no two starts share data. The path is returned so a caller
    /// can start again on the same saved state.
    /// </summary>
    public static string Start() {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
        StartIn(dir);
        return dir;
    }

    /// <summary>A new start of the program, as a new process has it, on the data folder dir.</summary>
    public static void StartIn(string dir) {
        Directory.CreateDirectory(dir);
        // Set before Program.Start, which runs last, so the start sees this folder.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Engine.Reset();
        Statics.Restore();
        // Set after the statics are restored, so the restore can't undo it, and before the start,
        // so the game begins online.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Program.Start();
    }

    /// <summary>
    /// Formats with the invariant culture, so 1.5f is always sent as "wait 1.5" and never as "wait
    /// 1,5" where the decimal mark is a comma.
    /// </summary>
    public static void Wait(float seconds) { Program.Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

    // The static fields of the game's assembly and of the SDK stand-ins, as they were before anything ran.
    internal static class Statics {
        /// <summary>
        /// DeclaredOnly keeps each static field to the type that declares it, so a base type's
        /// field isn't visited again for every derived type.
        /// </summary>
        const BindingFlags Flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static List<(FieldInfo field, object value)> initial;

        /// <summary>
        /// Runs when the test assembly loads, before any test. With no snapshot yet, Restore
        /// records one and writes nothing.
        /// </summary>
        [ModuleInitializer]
        internal static void Snapshot() { Restore(); }

        static IEnumerable<FieldInfo> Fields() {
            var assemblies = new[] { typeof(Global).Assembly, typeof(Engine).Assembly };
            // Open generic types are skipped because their statics can't be read without type
            // arguments.
            foreach (Type t in assemblies.SelectMany(a => a.GetTypes())) {
                // The engine's clock, registry and PlayerPrefs start over through Engine.Reset; the server stand-in keeps running.
                if (t.IsGenericTypeDefinition || t == typeof(Engine) || t == typeof(Time) || t == typeof(PlayerPrefs) || t == typeof(UnityEngine.Object)
                    || t.DeclaringType == typeof(Engine) || t.Namespace == "GameServer") continue;
                foreach (FieldInfo f in t.GetFields(Flags)) {
                    // A const field has no storage that can be set, so it is left out.
                    if (f.IsLiteral || f.Name.Contains("<>")) continue;
                    yield return f;
                }
            }
        }

        public static void Restore() {
            if (initial == null) {
                initial = new List<(FieldInfo, object)>();
                foreach (FieldInfo f in Fields()) {
                    // A field whose type's static constructor throws is left out of the snapshot.
                    // The stored value is a copy, so later changes to the live object can't alter
                    // it.
                    try { initial.Add((f, Copy(f.GetValue(null)))); } catch (TypeInitializationException) { }
                }
                return;
            }
            foreach (var (field, value) in initial) {
                // Writable fields get a fresh copy on every restore, so a test never mutates the
                // snapshot itself.
                if (!field.IsInitOnly) { field.SetValue(null, Copy(value)); continue; }
                object current = field.GetValue(null);
                // A readonly field can't be reassigned, so its existing array is overwritten in
                // place when the lengths match, and lists and dictionaries are emptied and
                // refilled. Code that holds the same object then sees the first values.
                if (current is Array a && value is Array v && a.Length == v.Length) Array.Copy((Array)Copy(v), a, a.Length);
                else if (current is IList list && value is IList items) { list.Clear(); foreach (object o in (IList)Copy(items)) list.Add(o); }
                else if (current is IDictionary map && value is IDictionary entries) { map.Clear(); foreach (DictionaryEntry e in (IDictionary)Copy(entries)) map[e.Key] = e.Value; }
            }
        }

        static object Copy(object value) {
            switch (value) {
                case null: return null;
                case string _: return value;
                case UnityEngine.Object _: return value;
                case Array a:
                    Array array = (Array)a.Clone();
                    // For primitive elements the shallow Clone is already a full copy. Any other
                    // element type is copied one element at a time.
                    if (!a.GetType().GetElementType().IsPrimitive) for (int i = 0; i < array.Length; i++) array.SetValue(Copy(array.GetValue(i)), i);
                    return array;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || t.IsPointer || value is Delegate || value is Type) return value;
            // A list or dictionary is rebuilt only when its type has a parameterless constructor.
            // Otherwise it falls through to the checks below.
            if (value is IList list && t.GetConstructor(Type.EmptyTypes) != null) {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object o in list) copy.Add(Copy(o));
                return copy;
            }
            if (value is IDictionary map && t.GetConstructor(Type.EmptyTypes) != null) {
                var copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in map) copy[e.Key] = Copy(e.Value);
                return copy;
            }
            // Objects from other assemblies are shared between the snapshot and the live state,
            // not copied.
            if (t.Assembly != typeof(Global).Assembly && t.Assembly != typeof(Engine).Assembly) return value;
            // A struct keeps its boxed value. A class gets an instance created without running a
            // constructor. Then the instance fields of every class up the chain to object are
            // filled with copies.
            object clone = t.IsValueType ? value : RuntimeHelpers.GetUninitializedObject(t);
            for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
                foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(clone, Copy(f.GetValue(value)));
            return clone;
        }
    }
}
