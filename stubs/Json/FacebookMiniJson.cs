// Stand-in for Facebook.MiniJSON.Json (the MiniJSON copy inside the Facebook SDK): the same reader and writer as the MiniJSON stand-in, on System.Text.Json.
namespace Facebook.MiniJSON {
    public static class Json {
        public static object Deserialize(string json) { return global::MiniJSON.Json.Deserialize(json); }
        public static string Serialize(object obj) { return global::MiniJSON.Json.Serialize(obj); }
    }
}
