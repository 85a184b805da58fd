// Stand-in for GooglePlayGames.PlayGamesPlatform (Google Play Games plugin for Unity): a local player signs in; saved games are kept in files.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform sInstance;

        readonly PlayGamesClientConfiguration configuration;
        readonly PlayGamesLocalUser user;
        readonly ISavedGameClient savedGameClient;
        public readonly List<KeyValuePair<string, double>> reportedProgress = new List<KeyValuePair<string, double>>();
        public readonly List<KeyValuePair<string, long>> reportedScores = new List<KeyValuePair<string, long>>();

        PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            this.configuration = configuration;
            user = new PlayGamesLocalUser();
            savedGameClient = new LocalSavedGameClient(user);
        }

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

        public ILocalUser localUser
        {
            get { return user; }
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

        public void SignOut()
        {
            user.signedIn = false;
            Console.WriteLine("[GooglePlayGames] SignOut");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                reportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
                Console.WriteLine("[GooglePlayGames] ReportProgress " + achievementID + " " + progress);
            }
            if (callback != null)
                Engine.Post(() => callback(ok));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                reportedScores.Add(new KeyValuePair<string, long>(board, score));
                Console.WriteLine("[GooglePlayGames] ReportScore " + score + " " + board);
            }
            if (callback != null)
                Engine.Post(() => callback(ok));
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[GooglePlayGames] ShowAchievementsUI");
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("[GooglePlayGames] ShowLeaderboardUI");
        }
    }
}
