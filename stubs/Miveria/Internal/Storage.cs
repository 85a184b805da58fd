// Stand-in for the Miveria backend SDK: Internal.Modules.Storage, a user's app state (string keys to string values, kept as given) on the stand-in server.
using System;
using System.Collections.Generic;
using System.Linq;
using Miveria;

namespace Internal.Modules.Storage
{
    public class FetchStateRequest : BaseRequest
    {
        readonly PBUser user;
        readonly string version;
        readonly List<string> keys;

        public FetchStateRequest(PBUser user, string version, List<string> keys, string TAG) : base(TAG)
        {
            this.user = user;
            this.version = version;
            this.keys = keys == null ? null : new List<string>(keys);
        }

        protected override Action Run()
        {
            if (user == null || MiveriaServer.LoadProfile(user.mode, user.id) == null)
            {
                PBException err = new PBException("E_NO_PROFILE", "profile not found");
                return () => Events.Storage.StateRetrievalFailed(err, TAG);
            }
            Dictionary<string, string> stored = MiveriaServer.LoadState(user.mode, user.id);
            if (stored == null)
            {
                PBException err = new PBException("E_NO_STATE", "state not found");
                return () => Events.Storage.StateRetrievalFailed(err, TAG);
            }
            PBAppState state = new PBAppState();
            foreach (KeyValuePair<string, string> e in stored)
                if (keys == null || keys.Contains(e.Key))
                    state.entries.Add(new PBAppState.Entry(e.Key, e.Value));
            return () => Events.Storage.StateRetrieved(user, version, state, TAG);
        }
    }

    // The given keys are added to the stored state or replace their stored values.
    public class UpdateStateRequest : BaseRequest
    {
        readonly PBUser user;
        readonly Dictionary<string, string> states;
        readonly string version;

        public UpdateStateRequest(PBUser user, Dictionary<string, string> states, string version, string TAG) : base(TAG)
        {
            this.user = user;
            this.states = states == null ? new Dictionary<string, string>() : new Dictionary<string, string>(states);
            this.version = version;
        }

        protected override Action Run()
        {
            if (user == null || MiveriaServer.LoadProfile(user.mode, user.id) == null)
            {
                PBException err = new PBException("E_NO_PROFILE", "profile not found");
                return () => Events.Storage.StateUpdateFailed(err, TAG);
            }
            Dictionary<string, string> stored = MiveriaServer.LoadState(user.mode, user.id) ?? new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> e in states)
                stored[e.Key] = e.Value;
            MiveriaServer.SaveState(user.mode, user.id, stored);
            PBAppState state = new PBAppState();
            foreach (KeyValuePair<string, string> e in stored)
                state.entries.Add(new PBAppState.Entry(e.Key, e.Value));
            return () => Events.Storage.StateUpdated(user, version, state, TAG);
        }
    }

    // The stored keys, or none when nothing is stored.
    public class ListStateKeysRequest : BaseRequest
    {
        readonly PBUser user;
        readonly string version;

        public ListStateKeysRequest(PBUser user, string version, string TAG) : base(TAG)
        {
            this.user = user;
            this.version = version;
        }

        protected override Action Run()
        {
            Dictionary<string, string> stored = user == null ? null : MiveriaServer.LoadState(user.mode, user.id);
            List<string> keys = stored == null ? new List<string>() : stored.Keys.ToList();
            return () => Events.Storage.StateKeysRetrieved(user, version, keys, TAG);
        }
    }
}
