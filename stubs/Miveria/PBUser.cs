// Stand-in for the Miveria backend SDK: Miveria.PBUser, a profile on the stand-in server (create, search, login, logout, profile update, app state).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Miveria
{
    public class PBUser
    {
        public string mode;
        public string id;

        Dictionary<string, string> attributes = new Dictionary<string, string>();

        public PBUser(string mode, string id)
        {
            this.mode = mode;
            this.id = id;
        }

        public static void Create(string mode, string id, IDictionary<string, string> attributes = null, string TAG = null)
        {
            new MiveriaCall(() =>
            {
                if (string.IsNullOrEmpty(mode) || string.IsNullOrEmpty(id))
                {
                    PBException err = new PBException("E_INVALID_PARAMS", "mode and id are required");
                    return () => Events.UserProfile.ProfileCreationFailed(err, TAG);
                }
                if (MiveriaServer.LoadProfile(mode, id) != null)
                {
                    PBException err = new PBException("E_PROFILE_EXISTS", "profile already exists");
                    return () => Events.UserProfile.ProfileCreationFailed(err, TAG);
                }
                PBUser user = FromProfile(MiveriaServer.CreateProfile(mode, id, attributes));
                return () => Events.UserProfile.ProfileCreated(user, TAG);
            }, TAG).Execute();
        }

        // Every query key (any case) must match one of the profile's attributes.
        public static void Search(IDictionary<string, string> queries, string TAG = null)
        {
            new MiveriaCall(() =>
            {
                if (queries == null || queries.Count == 0)
                {
                    PBException err = new PBException("E_INVALID_PARAMS", "no search query");
                    return () => Events.UserProfile.ProfileSearchFailed(err, TAG);
                }
                List<PBUser> users = MiveriaServer.AllProfiles()
                    .Where(p => queries.All(q => p.attributes.Any(a =>
                        string.Equals(a.Key, q.Key, StringComparison.OrdinalIgnoreCase) && a.Value == q.Value)))
                    .Select(FromProfile)
                    .ToList();
                return () => Events.UserProfile.ProfileSearchCompleted(users, TAG);
            }, TAG).Execute();
        }

        public void Login(string TAG = null)
        {
            new MiveriaCall(() =>
            {
                MiveriaProfile profile = MiveriaServer.LoadProfile(mode, id);
                if (profile == null)
                {
                    PBException err = new PBException("E_NO_PROFILE", "profile not found");
                    return () => Events.UserProfile.LoginFailed(err, TAG);
                }
                attributes = new Dictionary<string, string>(profile.attributes);
                return () => Events.UserProfile.LoginSucceeded(this, TAG);
            }, TAG).Execute();
        }

        public void Logout(string TAG = null)
        {
            new MiveriaCall(() =>
            {
                if (MiveriaServer.LoadProfile(mode, id) == null)
                {
                    PBException err = new PBException("E_NO_PROFILE", "profile not found");
                    return () => Events.UserProfile.LogoutFailed(err, TAG);
                }
                return () => Events.UserProfile.LogoutSucceeded(this, TAG);
            }, TAG).Execute();
        }

        // Kept on this object until UpdateProfile sends it.
        public void SetAttribute(string key, string value)
        {
            attributes[key] = value;
        }

        public void UpdateProfile(string TAG = null)
        {
            new MiveriaCall(() =>
            {
                MiveriaProfile profile = MiveriaServer.LoadProfile(mode, id);
                if (profile == null)
                {
                    PBException err = new PBException("E_NO_PROFILE", "profile not found");
                    return () => Events.UserProfile.ProfileUpdateFailed(err, TAG);
                }
                foreach (KeyValuePair<string, string> a in attributes)
                    profile.attributes[a.Key] = a.Value;
                MiveriaServer.SaveProfile(profile);
                return () => Events.UserProfile.ProfileUpdated(this, TAG);
            }, TAG).Execute();
        }

        public void FetchAppState(string version = "latest", List<string> keys = null, string TAG = null)
        {
            new Internal.Modules.Storage.FetchStateRequest(this, version, keys, TAG).Execute();
        }

        public void UpdateAppState(Dictionary<string, string> states, string version = "latest", string TAG = null)
        {
            new Internal.Modules.Storage.UpdateStateRequest(this, states, version, TAG).Execute();
        }

        static PBUser FromProfile(MiveriaProfile profile)
        {
            PBUser user = new PBUser(profile.mode, profile.id);
            user.attributes = new Dictionary<string, string>(profile.attributes);
            return user;
        }
    }
}
