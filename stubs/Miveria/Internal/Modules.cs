// Stand-in for the Miveria backend SDK: the Internal.Modules requests the game's PBManager wraps but never calls (chat, leaderboards, leagues, quests, invites, rewards, lobby, groups, notifications, activity feed, app config, sessions, social, achievements); each is answered empty on the next frame.
using System.Collections.Generic;
using Miveria;

namespace Internal.Modules.Chat
{
    public class BroadcastChatPostRequest : BaseRequest
    {
        public BroadcastChatPostRequest(PBUser sender, string msg, string TAG) : base(TAG) { }
    }

    public class SessionChatPostRequest : BaseRequest
    {
        public SessionChatPostRequest(PBUser sender, PBSession session, string msg, string TAG) : base(TAG) { }
    }

    public class P2PChatPostRequest : BaseRequest
    {
        public P2PChatPostRequest(PBUser sender, PBUser receiver, string msg, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Leaderboards
{
    public class GlobalLBRequest : BaseRequest
    {
        public GlobalLBRequest(ref PBLeaderboard board, LBType? type, long start, long limit, string lb_id,
            IDictionary<string, string> extra_params, string TAG) : base(TAG) { }
    }

    public class UserLBRequest : BaseRequest
    {
        public UserLBRequest(PBUser user, ref PBLeaderboard global_board, ref PBLeaderboard friends_board, LBType? type,
            long start, long limit, string lb_id, IDictionary<string, string> extra_params, string TAG) : base(TAG) { }
    }

    public class UserLBNearbyEntriesRequest : BaseRequest
    {
        public UserLBNearbyEntriesRequest(PBUser user, ref PBLeaderboard nearby_board, ref PBLeaderboard top_board, string lb_id,
            long top_count, long limit, long higher_count, long lower_count, IDictionary<string, string> extra_params, string TAG) : base(TAG) { }
    }

    public class UserLBEntryRequest : BaseRequest
    {
        public UserLBEntryRequest(PBUser user, string lb_id, IDictionary<string, string> extra_params, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Achievements
{
    public class AllAchievementsRequest : BaseRequest
    {
        public AllAchievementsRequest(string TAG) : base(TAG) { }
    }

    public class UserAchievementsRequest : BaseRequest
    {
        public UserAchievementsRequest(PBUser user, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Lobby
{
    public static class Manager
    {
        public static void FindOpponents(PBUser user, LobbyFilter filter, float delta, int start, int limit, string TAG) { }

        public static void FindRandomOpponents(PBUser user, LobbyFilter filter, float delta, float epsilon, int limit,
            bool exclude_friends, bool online_only, IDictionary<string, string> custom_queries, string TAG) { }
    }
}

namespace Internal.Modules.Leagues
{
    public class RunningLeaguesRequest : BaseRequest
    {
        public RunningLeaguesRequest(PBUser user, string TAG) : base(TAG) { }
    }

    public class FutureLeaguesRequest : BaseRequest
    {
        public FutureLeaguesRequest(PBUser user, uint start, uint limit, string TAG) : base(TAG) { }
    }

    public class PastLeaguesRequest : BaseRequest
    {
        public PastLeaguesRequest(PBUser user, SortedDictionary<string, SortOrder> order_by, uint start, uint limit, string TAG) : base(TAG) { }
    }

    public class LeagueDetailsRequest : BaseRequest
    {
        public LeagueDetailsRequest(string league_id, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Notifications
{
    public static class Manager
    {
        public static void RegisterDeviceForPushNotifications(PBUser user, string devicetype, string device_token, string TAG) { }

        public static void UnregisterDeviceFromPushNotifications(PBUser user, string devicetype, string TAG) { }

        public static void StartNotificationLoop(PBUser user, bool onetime, string TAG) { }

        public static void StopNotificationLoop() { }
    }

    public class PostNotificationRequest : BaseRequest
    {
        public PostNotificationRequest(PBUser user, string msg, IDictionary<string, string> custom_data, string badge,
            string sound, int push, bool push_only, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.ActivityFeed
{
    public class AppActivityFeedRequest : BaseRequest
    {
        public AppActivityFeedRequest(uint start, uint limit, string TAG) : base(TAG) { }
    }

    public class UserActivityInboxRequest : BaseRequest
    {
        public UserActivityInboxRequest(PBUser user, uint start, uint limit, string TAG) : base(TAG) { }
    }

    public class UserActivityOutboxRequest : BaseRequest
    {
        public UserActivityOutboxRequest(PBUser user, uint start, uint limit, string TAG) : base(TAG) { }
    }

    public class PostActivityRequest : BaseRequest
    {
        public PostActivityRequest(PBUser user, string activity_type, PBActivityRecord.Scopes[] scopes,
            IDictionary<string, object> extra_data, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Quests
{
    public class QuestsListRequest : BaseRequest
    {
        public QuestsListRequest(bool? deleted, string TAG) : base(TAG) { }
    }

    public class UserQuestsListRequest : BaseRequest
    {
        public UserQuestsListRequest(PBUser owner, string quest_status, string TAG) : base(TAG) { }
    }

    public class UserQuestStatusUpdateRequest : BaseRequest
    {
        public UserQuestStatusUpdateRequest(PBUser owner, PBQuest quest, string new_status, string TAG) : base(TAG) { }
    }

    public class UserQuestProgressRequest : BaseRequest
    {
        public UserQuestProgressRequest(PBUserQuestProgress map, IDictionary<string, double> new_progress, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Social
{
    public static class Manager
    {
        public static void Unfriend(PBUser actor, PBUser friend, bool confirm, string TAG) { }
    }
}

namespace Internal.Modules.Sessions
{
    public static class Manager
    {
        public static void RegisterNotificationHandlers() { }
    }
}

namespace Internal.Modules.Groups
{
    public static class Storage
    {
        public class ListGroupStateKeysRequest : BaseRequest
        {
            public ListGroupStateKeysRequest(Miveria.Groups.PBUserGroup group, string version, string TAG) : base(TAG) { }
        }

        public class FetchGroupStateRequest : BaseRequest
        {
            public FetchGroupStateRequest(Miveria.Groups.PBUserGroup group, PBUser user, string version, List<string> keys, string TAG) : base(TAG) { }
        }

        public class UpdateGroupStateRequest : BaseRequest
        {
            public UpdateGroupStateRequest(Miveria.Groups.PBUserGroup group, PBUser user, Dictionary<string, string> states,
                string version, string TAG) : base(TAG) { }
        }
    }
}

namespace Internal.Modules.Invites
{
    public class InviteUsersRequest : BaseRequest
    {
        public InviteUsersRequest(PBUser inviter, IList<Dictionary<string, string>> invitees, string TAG) : base(TAG) { }
    }

    public class InviteTrackRequest : BaseRequest
    {
        public InviteTrackRequest(PBUser user, string tracking_code, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.AppConfig
{
    public class FetchAppConfigForAllKeysRequest : BaseRequest
    {
        public FetchAppConfigForAllKeysRequest(string TAG) : base(TAG) { }
    }

    public class FetchAppConfigForKeyRequest : BaseRequest
    {
        public FetchAppConfigForKeyRequest(string key, string TAG) : base(TAG) { }
    }
}

namespace Internal.Modules.Rewards
{
    public class FetchRewardsRequest : BaseRequest
    {
        public FetchRewardsRequest(PBRewardActivity activity, string TAG) : base(TAG) { }
    }
}
