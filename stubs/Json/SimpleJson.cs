// Stand-in for SimpleJSON (Bunny83's SimpleJSON for Unity): JSON.Parse and the JSONNode members the game uses; hands on to System.Text.Json.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
    /// <summary>
    /// No == operator is defined here, so a JSONNull, or the node that a missing key or index
    /// gives, is not equal to null under ==. In SimpleJSON both of these compare equal to null.
    /// </summary>
    public abstract class JSONNode
    {
        /// <summary>
        /// The indexers here can only read. In SimpleJSON they can also set or add a child.
        /// </summary>
        public virtual JSONNode this[string aKey]
        {
            get { return null; }
        }

        public virtual JSONNode this[int aIndex]
        {
            get { return null; }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        public virtual JSONObject AsObject
        {
            get { return this as JSONObject; }
        }

        internal abstract void Write(Utf8JsonWriter writer);

        // Compact JSON text, as SimpleJSON's ToString gives.
        public override string ToString()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    Write(writer);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        internal static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONObject obj = new JSONObject();
                    foreach (JsonProperty p in e.EnumerateObject())
                        obj.items[p.Name] = From(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    JSONArray array = new JSONArray();
                    foreach (JsonElement item in e.EnumerateArray())
                        array.items.Add(From(item));
                    return array;
                case JsonValueKind.String:
                    return new JSONString(e.GetString());
                case JsonValueKind.Number:
                    return new JSONNumber(e.GetDouble());
                case JsonValueKind.True:
                    return new JSONBool(true);
                case JsonValueKind.False:
                    return new JSONBool(false);
                default:
                    return new JSONNull();
            }
        }
    }

    public class JSONObject : JSONNode
    {
        internal readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

        // A missing key gives an empty node (Count 0), as SimpleJSON's lazy creator does.
        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                return items.TryGetValue(aKey, out node) ? node : new JSONLazyCreator();
            }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();
            foreach (KeyValuePair<string, JSONNode> item in items)
            {
                writer.WritePropertyName(item.Key);
                item.Value.Write(writer);
            }
            writer.WriteEndObject();
        }
    }

    public class JSONArray : JSONNode
    {
        internal readonly List<JSONNode> items = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            get { return aIndex < 0 || aIndex >= items.Count ? new JSONLazyCreator() : items[aIndex]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStartArray();
            foreach (JSONNode item in items)
                item.Write(writer);
            writer.WriteEndArray();
        }
    }

    public class JSONString : JSONNode
    {
        readonly string data;

        public JSONString(string aData)
        {
            data = aData;
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStringValue(data);
        }
    }

    public class JSONNumber : JSONNode
    {
        readonly double data;

        public JSONNumber(double aData)
        {
            data = aData;
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteNumberValue(data);
        }
    }

    public class JSONBool : JSONNode
    {
        readonly bool data;

        public JSONBool(bool aData)
        {
            data = aData;
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteBooleanValue(data);
        }
    }

    public class JSONNull : JSONNode
    {
        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteNullValue();
        }
    }

    internal class JSONLazyCreator : JSONNode
    {
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(); }
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(); }
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteNullValue();
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument doc = JsonDocument.Parse(aJSON, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                return JSONNode.From(doc.RootElement);
        }
    }
}
