/*
 * Facebook SDK callbacks feed shared static state that the store and city screens read: userId,
 * the friend list and Global counters. CallFBLogin records where the login began; a successful
 * login passes the Facebook user ID to analytics and PBManager. The reward methods check flags
 * saved in PlayerPrefs before they pay, so each reward is given once. The store's free packs are
 * checked again after logins, logouts and invites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using Miveria;

// Facebook login, logout, friends and invites. A login moves the Miveria session to the
// player's Facebook profile (PBManager.CheckProfileExists), logging out moves it back to the
// guest profile of this device.
public class FacebookManager : MonoBehaviour {

    public static FacebookManager instance;

    /// <summary>
    /// While no one is logged in this holds the string "null", not a null reference. Logout sets it
    /// back only when the session is not a Facebook one.
    /// </summary>
    public static string userId = "null";
    public static bool isPBFBLoginDone;
    // Set while the guest profile's cloud data is cleared after it moved to a Facebook profile.
    public static bool removeDataForGuestProfile;
    /// <summary>
    /// GetFriendScore rebuilds this list and Logout clears it. An entry can lack a name when the
    /// response leaves that field out.
    /// </summary>
    public static List<PlayerFbData> playerLeaderBoardList = new List<PlayerFbData>();

    // Set once the Facebook login reward is given.
    public static bool launchedOnce {
        get { return PlayerPrefsX.GetBool("launchedOnce", false); }
        set { PlayerPrefsX.SetBool("launchedOnce", value); }
    }

    public StoreMenuState storeMenu;

    /// <summary>
    /// Kept from CallFBLogin until AuthCallback, where its name is sent to analytics as the screen
    /// source.
    /// </summary>
    FacebookLoginReason loginReason;

    void Awake() {
        instance = this;
    }

    public void CallFBLogin(int reason) {
        // Any int is cast without a check, so a value outside the enum is logged as its number
        // instead of a name.
        loginReason = (FacebookLoginReason)reason;
        FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, AuthCallback);
    }

    void AuthCallback(ILoginResult result) {
        // The result object isn't read; FB.IsLoggedIn decides. A cancelled or failed login skips
        // the profile switch but still reaches the store refresh below.
        if (FB.IsLoggedIn) {
            userId = AccessToken.CurrentAccessToken.UserId;
            Param3.fBID = userId;
            Param2.screenSource = loginReason.ToString();
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_login);
            PBManager.instance.CheckProfileExists("fb", userId);
        }
        if (storeMenu != null) {
            storeMenu.likeButton.enabled = true;
            storeMenu.CheckFreePacksAvailibility();
        }
        // The menu music was stopped while the login ran.
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
    }

    public void Logout() {
        FB.LogOut();
        isPBFBLoginDone = false;
        playerLeaderBoardList.Clear();
        // PBManager's logout handler logs the guest profile in again.
        if (PBManager.User != null && PBManager.User.mode == "fb") {
            PBManager.User.Logout();
        }
        else {
            userId = "null";
        }
        if (storeMenu != null) {
            storeMenu.CheckFreePacksAvailibility();
        }
    }

    // The login reward (the store's free pack 0), given once.
    public void CheckFBLoginReward() {
        // The store menu is needed because the amounts come from its first free pack. launchedOnce
        // is saved in PlayerPrefs and limits the payout to one.
        if (!FB.IsLoggedIn || launchedOnce || storeMenu == null) {
            return;
        }
        int coins = storeMenu.freePackCoinValues[0];
        int gems = storeMenu.freePackGemValues[0];
        Global.totalCoinsEarnedThroughoutTheGame += coins;
        Global.totalGemsEarnedThroughoutTheGame += gems;
        GameManager.TC += coins;
        GameManager.TG += gems;
        // These source fields describe the grant for the currency_sourced event sent below. The
        // unused offer and pitch fields are set to the string "null".
        Global.sourceType = "fb_login_reward";
        Global.gcSourced = coins.ToString();
        Global.pcSourced = gems.ToString();
        Global.gcSourcedDouble = coins;
        Global.pcSourcedDouble = gems;
        Global.monetizedGCCollection += coins;
        Global.monetizedPCCollection += gems;
        Global.sourceName = "fb_login_reward";
        Global.offerID = "null";
        Global.pitchResult = "null";
        Global.pitchID = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
        MainMenuState.instance.UpdateTreasury();
        launchedOnce = true;
        SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"),
            Localization.Get("youEarnForLogin") + "\n" + Localization.Get("youEarned") + " " + coins + " " +
            Localization.Get("coins") + ", " + gems + " " + Localization.Get("singleGem"));
        storeMenu.CheckFreePacksAvailibility();
    }

    // The thanks popup after the Facebook page was liked (the store's free pack 3), shown once.
    public void CheckFacebookLikedPopup() {
        // Only shows the popup and sets the flag; this method adds no currency and just displays
        // the pack-3 amounts.
        if (!StoreMenuState.isFBPageLiked || StoreMenuState.fbLikePopShown || Global.isPlayerLevelUp || storeMenu == null) {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"),
            Localization.Get("tyForLikingUs") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[3] + " " +
            Localization.Get("coins") + ", " + storeMenu.freePackGemValues[3] + " " + Localization.Get("gems"));
        StoreMenuState.fbLikePopShown = true;
    }

    public void GetFriends() {
        FB.API("me/friends", HttpMethod.GET, result => {
            // On an error or a null list, the previous count stays.
            if (string.IsNullOrEmpty(result.Error) && result.ResultList != null) {
                Global.FBFriendsCount = result.ResultList.Count;
                Param3.totalFriendCount = Global.FBFriendsCount.ToString();
            }
        });
    }

    // Friends who play, for the city map's friend faces.
    public void GetFriendScore() {
        FB.API("me/friends?fields=id,first_name,last_name,picture", HttpMethod.GET, result => {
            if (!string.IsNullOrEmpty(result.Error) || result.ResultList == null) {
                return;
            }
            // The list is cleared only after a good response, so a failed request keeps the old
            // list.
            playerLeaderBoardList.Clear();
            foreach (object friend in result.ResultList) {
                Dictionary<string, object> friendDict = friend as Dictionary<string, object>;
                if (friendDict == null) {
                    continue;
                }
                PlayerFbData playerFbData = new PlayerFbData();
                object value;
                if (friendDict.TryGetValue("id", out value)) {
                    playerFbData.id = value.ToString();
                }
                if (friendDict.TryGetValue("first_name", out value)) {
                    playerFbData.firstName = value.ToString();
                }
                if (friendDict.TryGetValue("last_name", out value)) {
                    playerFbData.lastName = value.ToString();
                }
                playerLeaderBoardList.Add(playerFbData);
            }
            // Overwrites the count set by GetFriends with the number of entries actually parsed.
            Global.FBFriendsCount = playerLeaderBoardList.Count;
        });
    }

    public void SendAppInvite(bool isFromStore) {
        FB.AppRequest(Localization.Get("inviteMessage"), title: Localization.Get("inviteTitle"), callback: result => {
            object to;
            if (!result.Cancelled && string.IsNullOrEmpty(result.Error) && result.ResultDictionary.TryGetValue("to", out to)) {
                // "to" may come back as a list or as a comma-separated string. Either way, each
                // invited friend counts once, so "11,22,33" counts 3.
                int invitedCount = to is IList<object> ? ((IList<object>)to).Count : to.ToString().Split(',').Length;
                Global.noOfFriendsInvited += invitedCount;
                Param9.noOfFriendsInvited = Global.noOfFriendsInvited.ToString();
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_invite_send);
            }
            // This also runs on cancel or error, so the store's free packs and the music are
            // restored after every dialog.
            if (isFromStore && storeMenu != null) {
                storeMenu.CheckFreePacksAvailibility();
            }
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        });
    }

    // Clears the progress on this device before another account's cloud data is written over it.
    public void ResetDataLocalyForMultipleFBAccount(bool reloadMainMenu) {
        // Clears upgrades, objects and missions, and marks the save records as unsized so
        // DefineSize has to run again.
        UpgradeManager.ResetUpgradeLevel();
        UpgradeManager.ResetObject();
        MissionSystemManager.ResetMissions();
        GameData.isAllGameDataInit = false;
        // Reloading MainMenu rebuilds the scene from the cleared data. Without it, the current
        // scene stays up.
        if (reloadMainMenu) {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
