// Stand-in for the Miveria backend SDK: the small types of its other APIs (sessions, leaderboards, quests, rewards, activity feed, groups, lobby, platforms).
using System.Collections.Generic;

namespace Miveria
{
    public enum PBRuntimePlatform
    {
        GOOGLE_ANDROID,
        AMAZON_ANDROID,
        IOS,
        WIN_PHONE_8_0,
        WIN_PHONE_8_1,
        WIN_STORE_APPS_8_1
    }

    public enum LobbyFilter
    {
        LEVEL
    }

    public enum LBType
    {
    }

    public enum SortOrder
    {
    }

    public class PBSession
    {
        public string id;

        public PBSession(string id)
        {
            this.id = id;
        }
    }

    public class PBLeaderboard
    {
    }

    public class PBQuest
    {
    }

    public class PBUserQuestProgress
    {
        public PBUser owner;
        public PBQuest quest;
    }

    public class PBRewardActivity
    {
        public PBUser user;
        public string activity_name;
        public string activity_field;
        public string activity_value;
        public IDictionary<string, string> extra_data;

        public PBRewardActivity(PBUser user, string activity_name, string activity_field, string activity_value, IDictionary<string, string> extra_data)
        {
            this.user = user;
            this.activity_name = activity_name;
            this.activity_field = activity_field;
            this.activity_value = activity_value;
            this.extra_data = extra_data;
        }
    }

    public class PBActivityRecord
    {
        public class Scopes
        {
        }
    }

    public class Groups
    {
        public class ClanActivityPollConfig
        {
        }

        public class PBUserGroup
        {
        }
    }
}
