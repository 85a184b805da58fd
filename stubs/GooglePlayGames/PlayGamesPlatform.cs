// Stand-in for GooglePlayGames.PlayGamesPlatform (Google Play Games plugin for Unity): a local player signs in; saved games are kept in files.
using System;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform sInstance;

        readonly PlayGamesClientConfiguration configuration;
        readonly PlayGamesLocalUser user;
        readonly ISavedGameClient savedGameClient;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration) : this(configuration, new PlayGamesLocalUser()) { }

        PlayGamesPlatform(PlayGamesClientConfiguration configuration, PlayGamesLocalUser user) : base(user, "[GooglePlayGames]")
        {
            this.configuration = configuration;
            this.user = user;
            savedGameClient = new LocalSavedGameClient(user);
        }

        /// <summary>
        /// Setting it only stores the flag; in the plugin it switches the plugin's own debug
        /// logging.
        /// </summary>
        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                {
                    Debug.Log("[GooglePlayGames] Initializing with default configuration.");
                    InitializeInstance(PlayGamesClientConfiguration.DefaultConfiguration);
                }
                return sInstance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (sInstance != null)
            {
                Debug.LogWarning("PlayGamesPlatform already initialized. Ignoring this call.");
                return;
            }
            sInstance = new PlayGamesPlatform(configuration);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        // Null unless the configuration enabled saved games, as with the real client.
        public ISavedGameClient SavedGame
        {
            get { return configuration.EnableSavedGames ? savedGameClient : null; }
        }

        public bool IsAuthenticated()
        {
            return user.authenticated;
        }

        /// <summary>
        /// Only clears the sign-in flag; the plugin also signs the player out of its client.
        /// </summary>
        public void SignOut()
        {
            user.signedIn = false;
            Console.WriteLine("[GooglePlayGames] SignOut");
        }
    }
}
