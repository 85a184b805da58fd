// Stand-in for the Miveria backend SDK: the server's side, profiles and app states kept in JSON files under SERVER_DATA_DIR/miveria/<mode>/<id>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Miveria
{
    internal class MiveriaProfile
    {
        public string mode;
        public string id;
        public Dictionary<string, string> attributes = new Dictionary<string, string>();
    }

    internal static class MiveriaServer
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        // The attribute that a profile of each mode is searched by (PBManager.CheckProfileExists).
        static readonly Dictionary<string, string> idAttribute = new Dictionary<string, string>
        {
            { "guest", "deviceid" },
            { "fb", "fbid" }
        };

        // SERVER_DATA_DIR, else a folder "server-data" beside the game's data folder.
        public static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SERVER_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    string data = Path.GetFullPath(UnityEngine.Application.persistentDataPath).TrimEnd('/', '\\');
                    dir = Path.Combine(Path.GetDirectoryName(data), "server-data");
                }
                return Path.Combine(dir, "miveria");
            }
        }

        static string Name(string s)
        {
            return Uri.EscapeDataString(s).Replace(".", "%2E");
        }

        static string UserDir(string mode, string id)
        {
            return Path.Combine(Root, Name(mode), Name(id));
        }

        static T Read<T>(string path) where T : class
        {
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), options) : null;
        }

        static void Write(string path, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string tmp = path + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(value, options));
            File.Move(tmp, path, true);
        }

        public static MiveriaProfile LoadProfile(string mode, string id)
        {
            if (string.IsNullOrEmpty(mode) || string.IsNullOrEmpty(id))
                return null;
            return Read<MiveriaProfile>(Path.Combine(UserDir(mode, id), "profile.json"));
        }

        public static MiveriaProfile CreateProfile(string mode, string id, IDictionary<string, string> attributes)
        {
            MiveriaProfile profile = new MiveriaProfile { mode = mode, id = id };
            string key;
            if (idAttribute.TryGetValue(mode, out key))
                profile.attributes[key] = id;
            if (attributes != null)
                foreach (KeyValuePair<string, string> a in attributes)
                    profile.attributes[a.Key] = a.Value;
            SaveProfile(profile);
            return profile;
        }

        public static void SaveProfile(MiveriaProfile profile)
        {
            Write(Path.Combine(UserDir(profile.mode, profile.id), "profile.json"), profile);
        }

        public static List<MiveriaProfile> AllProfiles()
        {
            if (!Directory.Exists(Root))
                return new List<MiveriaProfile>();
            return Directory.GetFiles(Root, "profile.json", SearchOption.AllDirectories)
                .OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => Read<MiveriaProfile>(p))
                .Where(p => p != null)
                .ToList();
        }

        // Null when the user has never stored a state.
        public static Dictionary<string, string> LoadState(string mode, string id)
        {
            return Read<Dictionary<string, string>>(Path.Combine(UserDir(mode, id), "state.json"));
        }

        public static void SaveState(string mode, string id, Dictionary<string, string> state)
        {
            Write(Path.Combine(UserDir(mode, id), "state.json"), state);
        }
    }
}
