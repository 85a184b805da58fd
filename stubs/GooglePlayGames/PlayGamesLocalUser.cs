// Stand-in for GooglePlayGames.PlayGamesLocalUser (Google Play Games plugin for Unity): a local player (GPGS_PLAYER_ID) signs in on the next frame.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        internal bool signedIn;

        internal PlayGamesLocalUser()
        {
        }

        public string id
        {
            get { return signedIn ? Local.PlayerId : "0"; }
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
                Console.WriteLine("[GooglePlayGames] Signed in as " + id);
                if (callback != null)
                    callback(true);
            });
        }
    }
}
