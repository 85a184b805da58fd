// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: a local platform where a local player signs in; reports are recorded and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        static SocialPlatforms.ISocialPlatform active;

        public static SocialPlatforms.ISocialPlatform Active
        {
            get
            {
                if (active == null)
                    active = new SocialPlatforms.Local();
                return active;
            }
            set { active = value; }
        }

        public static SocialPlatforms.ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform
    {
        internal const string DefaultPlayerId = "g00000000000000000001";

        // The player id the local sign-in gives: GPGS_PLAYER_ID, else a fixed local id.
        internal static string PlayerId
        {
            get
            {
                string id = Environment.GetEnvironmentVariable("GPGS_PLAYER_ID");
                return string.IsNullOrEmpty(id) ? DefaultPlayerId : id;
            }
        }

        readonly ILocalUser user;
        readonly string tag;
        public readonly List<KeyValuePair<string, double>> reportedProgress = new List<KeyValuePair<string, double>>();
        public readonly List<KeyValuePair<string, long>> reportedScores = new List<KeyValuePair<string, long>>();

        public Local() : this(new LocalUser(), "[Social]") { }

        // A platform whose user signs in locally; its reports are recorded and printed under tag.
        protected Local(ILocalUser user, string tag)
        {
            this.user = user;
            this.tag = tag;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                reportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
                Console.WriteLine(tag + " ReportProgress " + achievementID + " " + progress);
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
                Console.WriteLine(tag + " ReportScore " + score + " " + board);
            }
            if (callback != null)
                Engine.Post(() => callback(ok));
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine(tag + " ShowAchievementsUI");
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine(tag + " ShowLeaderboardUI");
        }

        class LocalUser : ILocalUser
        {
            bool signedIn;

            public string id
            {
                get { return signedIn ? PlayerId : "0"; }
            }

            public bool authenticated
            {
                get { return signedIn; }
            }

            public void Authenticate(Action<bool> callback)
            {
                Engine.Post(() =>
                {
                    signedIn = true;
                    if (callback != null)
                        callback(true);
                });
            }
        }
    }
}
