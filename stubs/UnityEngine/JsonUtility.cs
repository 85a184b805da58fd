// Stand-in for Unity's JsonUtility: public and [SerializeField] fields of plain classes, arrays and lists, through System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
    public static class JsonUtility {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint) {
            if (obj == null) return "";
            using (var stream = new MemoryStream()) {
                using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint })) WriteObject(w, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        /// <summary>
        /// Unity's FromJson throws an ArgumentException for a type derived from MonoBehaviour or
        /// ScriptableObject, but this stub builds an instance of that type and fills its fields.
        /// </summary>
        public static object FromJson(string json, Type type) {
            if (string.IsNullOrEmpty(json)) return null;
            // Malformed JSON makes JsonDocument.Parse throw System.Text.Json's JsonException here,
            // while Unity's FromJson throws an ArgumentException for a parse error.
            using (JsonDocument doc = JsonDocument.Parse(json)) {
                // Like Unity's serializer, a class without a parameterless constructor is made without running one.
                object target = type.IsValueType || type.GetConstructor(Fields, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                ReadObject(doc.RootElement, ref target);
                return target;
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type) {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType) chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly)) {
                    if (f.IsStatic || f.IsLiteral || f.IsNotSerialized || f.Name.Contains("<")) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!Supported(f.FieldType)) continue;
                    yield return f;
                }
        }

        static bool Supported(Type t) {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Supported(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Supported(t.GetGenericArguments()[0]);
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            if (t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(decimal) || t.IsGenericType) return false;
            return t.IsSerializable || t.Namespace == "UnityEngine";
        }

        static void WriteObject(Utf8JsonWriter w, object obj) {
            w.WriteStartObject();
            foreach (FieldInfo f in SerializedFields(obj.GetType())) {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t) {
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t == typeof(float)) { w.WriteNumberValue((float)v); return; }
            if (t == typeof(double)) { w.WriteNumberValue((double)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((char)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToDecimal(v, CultureInfo.InvariantCulture)); return; }
            if (t.IsArray || typeof(IList).IsAssignableFrom(t)) {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null) foreach (object e in (IEnumerable)v) WriteValue(w, e, et);
                w.WriteEndArray();
                return;
            }
            // Unity stops serializing nested classes past a depth limit of 10 and logs a warning,
            // but this recursion has no depth limit: a null class-typed field is filled with a new
            // instance and written out in full at every level.
            if (v == null) v = Activator.CreateInstance(t, true);
            WriteObject(w, v);
        }

        static void ReadObject(JsonElement e, ref object target) {
            if (e.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo f in SerializedFields(target.GetType())) {
                if (!e.TryGetProperty(f.Name, out JsonElement v)) continue;
                f.SetValue(target, ReadValue(v, f.FieldType, f.GetValue(target)));
            }
        }

        static object ReadValue(JsonElement v, Type t, object current) {
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Null ? null : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0);
            if (t.IsEnum) return Enum.ToObject(t, v.ValueKind == JsonValueKind.Number ? v.GetInt64() : 0);
            if (t.IsPrimitive) {
                if (v.ValueKind == JsonValueKind.Number) return Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
                if (v.ValueKind == JsonValueKind.String && double.TryParse(v.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
                return Activator.CreateInstance(t);
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = new List<object>();
                if (v.ValueKind == JsonValueKind.Array) foreach (JsonElement x in v.EnumerateArray()) items.Add(ReadValue(x, et, null));
                if (t.IsArray) {
                    Array a = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                var list = (IList)Activator.CreateInstance(t);
                foreach (object x in items) list.Add(x);
                return list;
            }
            object obj = current ?? Activator.CreateInstance(t, true);
            ReadObject(v, ref obj);
            return obj;
        }
    }
}
