// Stand-in for MiniJSON.Json (Calvin Rien's MiniJSON): objects as Dictionary<string, object>, arrays as List<object>; hands on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        // Null when the text is null or not valid JSON.
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }))
                    return Read(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    Write(writer, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> table = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                        table[p.Name] = Read(p.Value);
                    return table;
                case JsonValueKind.Array:
                    List<object> array = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                        array.Add(Read(item));
                    return array;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    // Like MiniJSON: a number without '.', 'e' or 'E' is a long, any other a double.
                    long l;
                    // MiniJSON itself checks only for '.', so its failed long parse turns "1e3"
                    // into 0, while this gives 1000.0.
                    if (e.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out l))
                        return l;
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A NaN or infinite float or double makes Utf8JsonWriter throw here, while MiniJSON writes
        /// its text, such as NaN.
        /// </summary>
        static void Write(Utf8JsonWriter w, object value)
        {
            if (value == null)
                w.WriteNullValue();
            else if (value is string s)
                w.WriteStringValue(s);
            else if (value is bool b)
                w.WriteBooleanValue(b);
            else if (value is IDictionary dict)
            {
                w.WriteStartObject();
                foreach (DictionaryEntry entry in dict)
                {
                    w.WritePropertyName(entry.Key.ToString());
                    Write(w, entry.Value);
                }
                w.WriteEndObject();
            }
            else if (value is IList list)
            {
                w.WriteStartArray();
                foreach (object item in list)
                    Write(w, item);
                w.WriteEndArray();
            }
            else if (value is char c)
                w.WriteStringValue(c.ToString());
            else if (value is float f)
                w.WriteNumberValue(f);
            else if (value is double || value is decimal)
                w.WriteNumberValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (value is int || value is uint || value is long || value is sbyte || value is byte || value is short || value is ushort)
                w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            else if (value is ulong ul)
                w.WriteNumberValue(ul);
            else
                w.WriteStringValue(value.ToString());
        }
    }
}
