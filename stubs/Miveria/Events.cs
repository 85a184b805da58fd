// Stand-in for the Miveria backend SDK: Miveria.Events, raised when a request ends, on the next frame.
using System;
using System.Collections.Generic;

namespace Miveria
{
    public static class Events
    {
        public static class Storage
        {
            public static event Action<PBUser, string, PBAppState, string> OnStateRetrieved;
            public static event Action<PBException, string> OnStateRetrievalFailed;
            public static event Action<PBUser, string, PBAppState, string> OnStateUpdated;
            public static event Action<PBException, string> OnStateUpdateFailed;
            public static event Action<PBUser, string, List<string>, string> OnStateKeysRetrieved;

            internal static void StateRetrieved(PBUser user, string version, PBAppState state, string TAG) { OnStateRetrieved?.Invoke(user, version, state, TAG); }
            internal static void StateRetrievalFailed(PBException err, string TAG) { OnStateRetrievalFailed?.Invoke(err, TAG); }
            internal static void StateUpdated(PBUser user, string version, PBAppState state, string TAG) { OnStateUpdated?.Invoke(user, version, state, TAG); }
            internal static void StateUpdateFailed(PBException err, string TAG) { OnStateUpdateFailed?.Invoke(err, TAG); }
            internal static void StateKeysRetrieved(PBUser user, string version, List<string> keys, string TAG) { OnStateKeysRetrieved?.Invoke(user, version, keys, TAG); }
        }

        public static class UserProfile
        {
            public static event Action<PBUser, string> OnLoginSucceeded;
            public static event Action<PBException, string> OnLoginFailed;
            public static event Action<PBUser, string> OnLogoutSucceeded;
            public static event Action<PBException, string> OnLogoutFailed;
            public static event Action<PBUser, string> OnProfileCreated;
            public static event Action<PBException, string> OnProfileCreationFailed;
            public static event Action<List<PBUser>, string> OnProfileSearchCompleted;
            public static event Action<PBException, string> OnProfileSearchFailed;
            public static event Action<PBUser, string> OnProfileUpdated;
            public static event Action<PBException, string> OnProfileUpdateFailed;

            internal static void LoginSucceeded(PBUser user, string TAG) { OnLoginSucceeded?.Invoke(user, TAG); }
            internal static void LoginFailed(PBException err, string TAG) { OnLoginFailed?.Invoke(err, TAG); }
            internal static void LogoutSucceeded(PBUser user, string TAG) { OnLogoutSucceeded?.Invoke(user, TAG); }
            internal static void LogoutFailed(PBException err, string TAG) { OnLogoutFailed?.Invoke(err, TAG); }
            internal static void ProfileCreated(PBUser user, string TAG) { OnProfileCreated?.Invoke(user, TAG); }
            internal static void ProfileCreationFailed(PBException err, string TAG) { OnProfileCreationFailed?.Invoke(err, TAG); }
            internal static void ProfileSearchCompleted(List<PBUser> users, string TAG) { OnProfileSearchCompleted?.Invoke(users, TAG); }
            internal static void ProfileSearchFailed(PBException err, string TAG) { OnProfileSearchFailed?.Invoke(err, TAG); }
            internal static void ProfileUpdated(PBUser user, string TAG) { OnProfileUpdated?.Invoke(user, TAG); }
            internal static void ProfileUpdateFailed(PBException err, string TAG) { OnProfileUpdateFailed?.Invoke(err, TAG); }
        }

        public static class PBManager
        {
            public static event Action<PBException, string> OnNetworkError;
            public static event Action<PBException, string> OnServerError;
            public static event Action<PBException, string> OnServerMaintenanceError;

            internal static void ServerError(PBException err, string TAG) { OnServerError?.Invoke(err, TAG); }
        }
    }
}
