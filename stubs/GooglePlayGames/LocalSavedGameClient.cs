// Stand-in for the Google Play Games saved-games service: each player's snapshots are kept in files under SERVER_DATA_DIR/gpgs/<player id>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace GooglePlayGames
{
    /// <summary>
    /// Keeps each snapshot as up to three files in the player's folder: &lt;name&gt;.bin holds the
    /// data, &lt;name&gt;.json holds the description, played time in milliseconds and last change,
    /// and &lt;name&gt;.png holds the cover; the plugin goes to the Play Games service instead.
    /// </summary>
    public class LocalSavedGameClient : ISavedGameClient
    {
        static readonly Regex ValidFilename = new Regex(@"^[a-zA-Z0-9\-._~]{1,100}$");

        readonly PlayGamesLocalUser user;

        internal LocalSavedGameClient(PlayGamesLocalUser user)
        {
            this.user = user;
        }

        // SERVER_DATA_DIR, else a folder "server-data" beside the game's data folder.
        public static string ServerDataDir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SERVER_DATA_DIR");
                if (!string.IsNullOrEmpty(dir))
                    return dir;
                return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Application.persistentDataPath)), "server-data");
            }
        }

        public static string PlayerFolder(string playerId)
        {
            return Path.Combine(ServerDataDir, "gpgs", playerId);
        }

        /// <summary>
        /// The data source and conflict strategy are ignored because a single copy lives on disk,
        /// so no conflict can arise.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated)
            {
                Deliver(callback, SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            if (filename == null || !ValidFilename.IsMatch(filename))
            {
                Debug.LogError("Invalid saved game filename: " + filename);
                Deliver(callback, SavedGameRequestStatus.BadInputError, null);
                return;
            }
            string folder = PlayerFolder(user.id);
            Metadata metadata = Load(folder, filename);
            if (metadata == null)
            {
                metadata = new Metadata(folder, filename, string.Empty, TimeSpan.Zero, DateTime.UtcNow);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(metadata.DataPath, new byte[0]);
                metadata.Store();
            }
            metadata.IsOpen = true;
            Deliver(callback, SavedGameRequestStatus.Success, metadata);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            Metadata opened = metadata as Metadata;
            SavedGameRequestStatus status = Check(opened);
            byte[] data = null;
            if (status == SavedGameRequestStatus.Success)
                data = File.Exists(opened.DataPath) ? File.ReadAllBytes(opened.DataPath) : new byte[0];
            Engine.Post(() => completedCallback(status, data));
        }

        /// <summary>
        /// No UI is shown, and the title, the limit and the create and delete flags are ignored.
        /// The most recently changed snapshot counts as picked; with none, the result is
        /// UserClosedUI, as if the player had backed out.
        /// </summary>
        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated)
            {
                Engine.Post(() => callback(SelectUIStatus.AuthenticationError, null));
                return;
            }
            ISavedGameMetadata latest = List(PlayerFolder(user.id)).FirstOrDefault();
            SelectUIStatus status = latest != null ? SelectUIStatus.SavedGameSelected : SelectUIStatus.UserClosedUI;
            Engine.Post(() => callback(status, latest));
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (updatedBinaryData == null)
                throw new ArgumentNullException("updatedBinaryData");
            Metadata opened = metadata as Metadata;
            SavedGameRequestStatus status = Check(opened);
            if (status != SavedGameRequestStatus.Success)
            {
                Deliver(callback, status, null);
                return;
            }
            Metadata committed = new Metadata(opened.folder, opened.Filename,
                updateForMetadata.IsDescriptionUpdated ? updateForMetadata.UpdatedDescription : opened.Description,
                updateForMetadata.IsPlayedTimeUpdated ? updateForMetadata.UpdatedPlayedTime.Value : opened.TotalTimePlayed,
                DateTime.UtcNow);
            Directory.CreateDirectory(opened.folder);
            File.WriteAllBytes(committed.DataPath, updatedBinaryData);
            if (updateForMetadata.IsCoverImageUpdated && updateForMetadata.UpdatedPngCoverImage != null)
                File.WriteAllBytes(Path.Combine(opened.folder, opened.Filename + ".png"), updateForMetadata.UpdatedPngCoverImage);
            committed.Store();
            opened.IsOpen = false;
            Debug.Log("[GooglePlayGames] CommitUpdate " + opened.Filename + " " + updatedBinaryData.Length + " bytes");
            Deliver(callback, SavedGameRequestStatus.Success, committed);
        }

        /// <summary>
        /// The data source is ignored because everything is read from disk; the list comes back
        /// newest first.
        /// </summary>
        public void FetchAllSavedGames(DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
        {
            if (!user.authenticated)
            {
                Engine.Post(() => callback(SavedGameRequestStatus.AuthenticationError, new List<ISavedGameMetadata>()));
                return;
            }
            List<ISavedGameMetadata> games = List(PlayerFolder(user.id));
            Engine.Post(() => callback(SavedGameRequestStatus.Success, games));
        }

        public void Delete(ISavedGameMetadata metadata)
        {
            if (metadata == null)
                throw new ArgumentNullException("metadata");
            if (!user.authenticated || !ValidFilename.IsMatch(metadata.Filename))
                return;
            string folder = PlayerFolder(user.id);
            foreach (string ext in new[] { ".bin", ".json", ".png" })
                File.Delete(Path.Combine(folder, metadata.Filename + ext));
            Debug.Log("[GooglePlayGames] Delete " + metadata.Filename);
        }

        SavedGameRequestStatus Check(Metadata metadata)
        {
            if (!user.authenticated)
                return SavedGameRequestStatus.AuthenticationError;
            if (metadata == null || !metadata.IsOpen)
            {
                Debug.LogError("Saved game is not open: " + (metadata == null ? "null" : metadata.Filename));
                return SavedGameRequestStatus.BadInputError;
            }
            return SavedGameRequestStatus.Success;
        }

        static void Deliver(Action<SavedGameRequestStatus, ISavedGameMetadata> callback, SavedGameRequestStatus status, ISavedGameMetadata metadata)
        {
            Engine.Post(() => callback(status, metadata));
        }

        // Most recently modified first.
        static List<ISavedGameMetadata> List(string folder)
        {
            if (!Directory.Exists(folder))
                return new List<ISavedGameMetadata>();
            return Directory.GetFiles(folder, "*.json")
                .Select(f => (ISavedGameMetadata)Load(folder, Path.GetFileNameWithoutExtension(f)))
                .Where(m => m != null)
                .OrderByDescending(m => m.LastModifiedTimestamp)
                .ToList();
        }

        static Metadata Load(string folder, string filename)
        {
            string path = Path.Combine(folder, filename + ".json");
            if (!File.Exists(path))
                return null;
            StoredMetadata stored = JsonSerializer.Deserialize<StoredMetadata>(File.ReadAllText(path));
            return new Metadata(folder, filename, stored.description ?? string.Empty,
                TimeSpan.FromMilliseconds(stored.playedTimeMillis), stored.lastModified);
        }

        class StoredMetadata
        {
            public string description { get; set; }
            public long playedTimeMillis { get; set; }
            public DateTime lastModified { get; set; }
        }

        class Metadata : ISavedGameMetadata
        {
            internal readonly string folder;

            internal Metadata(string folder, string filename, string description, TimeSpan played, DateTime lastModified)
            {
                this.folder = folder;
                Filename = filename;
                Description = description;
                TotalTimePlayed = played;
                LastModifiedTimestamp = lastModified;
            }

            public bool IsOpen { get; internal set; }
            public string Filename { get; private set; }
            public string Description { get; private set; }
            public TimeSpan TotalTimePlayed { get; private set; }
            public DateTime LastModifiedTimestamp { get; private set; }

            internal string DataPath
            {
                get { return Path.Combine(folder, Filename + ".bin"); }
            }

            internal void Store()
            {
                StoredMetadata stored = new StoredMetadata
                {
                    description = Description,
                    playedTimeMillis = (long)TotalTimePlayed.TotalMilliseconds,
                    lastModified = LastModifiedTimestamp
                };
                File.WriteAllText(Path.Combine(folder, Filename + ".json"),
                    JsonSerializer.Serialize(stored, new JsonSerializerOptions { WriteIndented = true }));
            }
        }
    }
}
