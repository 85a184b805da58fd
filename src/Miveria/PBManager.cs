/*
 * Keeps one persistent component in front of a game backend. Its static methods wrap each request
 * type (chat, leaderboards, storage, quests, invites, rewards and more) by building a request
 * object and executing it. The instance side runs the login and cloud-save flow: OnEnable
 * subscribes to storage, profile and error events, and a successful login leads to GetAppData. The
 * fetched state is parsed into game, party bus, offer and city data. Local changes collect in
 * appData and go out through PostAllKeyDictionaryToCloud. A one-second polling coroutine kept in
 * coroutine acts as a request timeout, and most result handlers stop it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using UnityEngine.SceneManagement;

namespace Miveria
{
	/// <summary>
	/// Awake keeps a single surviving instance across scene loads. The static wrappers reach
	/// inspector fields such as runtimePlatform and env through the static instance property, so
	/// those fields must be set on the object that survives.
	/// </summary>
	public class PBManager : MonoBehaviour
	{

		/// <summary>
		/// Assigned only in Awake and null before that. A static wrapper that reads instance before
		/// the first Awake has run throws a NullReferenceException.
		/// </summary>
		static PBManager _instance = null;
		public static PBManager instance
		{
			get { return _instance; }
		}


		/// <summary>
		/// The global timeout interval (in seconds) for server requests.
		/// </summary>
		public static float pBServerMaxTimeOut = 30.0f;


		/// <summary>
		/// The app id issued on the Miveria platform
		/// </summary>
		[Tooltip("The app id issued on the Miveria platform")]
		public string app_id;

		/// <summary>
		/// The secret key issued on the Miveria platform for the given app id.
		/// </summary>
		[Tooltip("The secret key issued on the Miveria platform for the given app id.")]
		public string secret_key;

		/// <summary>
		/// The target runtime - set it according to the build target in Unity
		/// </summary>
		[Tooltip("The target runtime - set it according to the build target in Unity")]
		public PBRuntimePlatform runtimePlatform;

		/// <summary>
		/// The interval (in seconds) between successive in-app notification poll cycle.
		/// </summary>
		[Tooltip("The interval (in seconds) between successive in-app notification poll cycle.")]
		public int notification_poll_interval = 30;

		/// <summary>
		/// The no. of messages to fetch in each in-app notification poll cycles.
		/// </summary>
		[Tooltip("The no. of messages to fetch in each in-app notification poll cycles.")]
		public int notification_msg_limit = 100;

		/// <summary>
		/// Holds the last state fetched from the server. HandleOnStateRetrieved sets it; ParseData,
		/// ParseCityData and CheckDataConflictForPB read it; ResetDataCompletely empties its
		/// entries.
		/// </summary>
		public static PBAppState appStateSavedInCloud;
		/// <summary>
		/// The current player identity, shared by all login and save code. The login flow replaces
		/// it with a new "guest" or "fb" user whenever it switches mode. Most handlers read
		/// User.mode directly, so it must be set before login or state results arrive.
		/// </summary>
		public static PBUser User = null;

		//Added from Code to Check FB SDK or Not
		public static bool has_fb_sdk = false;


        /// <summary>
        /// The default date format used while serializing the DateTime object in the SDK.
        /// EXAMPLE: If your DateTime object occurs in the response as 2016-06-14 06:28:42 -07:00,
        /// the proper format string to use should be: "yyyy-MM-dd HH:mm:ss zzz"
        /// </summary>     
        public static string DEFAULT_DATE_FORMAT = "yyyy-MM-dd HH:mm:ss zzz";

        /// <summary>
        /// Format specifier for Guid.ToString. With "N" a GUID is written as 32 hexadecimal digits
        /// with no hyphens or braces.
        /// </summary>
        public static readonly string GUID_FORMAT_STRING = "N";
        
		public bool debug_output = false;
		/// <summary>
		/// Enum order matters here. BaseURL indexes BASE_URL by the enum's integer value, so
		/// DEVELOPMENT (0) selects the first entry and PRODUCTION (1) the second.
		/// </summary>
		public enum ENVIRONMENT {DEVELOPMENT, PRODUCTION};
		public ENVIRONMENT env = ENVIRONMENT.DEVELOPMENT;
		/// <summary>
		/// Must keep the same length and order as ENVIRONMENT. An enum value with no matching entry
		/// would make BaseURL throw IndexOutOfRangeException.
		/// </summary>
		internal static string[] BASE_URL = {
			"https://sandbox.api.miveria.com/v1/app",
			"https://api.miveria.com/v1/app"
		};
		public string BaseURL
		{
			get
			{
				// Reads env from the singleton, not from this object. On a duplicate that Awake is
				// about to destroy, it therefore still reflects the surviving instance's setting.
				return BASE_URL[(int)instance.env];
			}

			private set { ; }
		}

		/// <summary>
		/// These holders are passed by ref into the leaderboard requests, which can fill or replace
		/// them. global_board is shared between the global and the user leaderboard requests.
		/// </summary>
		PBLeaderboard global_board;
		PBLeaderboard friends_board;
		PBLeaderboard nearby_board;
		PBLeaderboard top_board;

		/// <summary>
		/// Stored in PlayerPrefs through the PlayerPrefsX helper, so the value survives restarts.
		/// The migration-started analytics event therefore fires once until the stored preference
		/// is cleared.
		/// </summary>
		public static bool IsMigrationStartEventCalled
		{
			get	{ return PlayerPrefsX.GetBool("IsMigrationStartEventCalled", false); }
			set { PlayerPrefsX.SetBool("IsMigrationStartEventCalled", value); }
		}

		/// <summary>
		/// Same stored-flag pattern for migration completion. HandleOnStateRetrievalFailed also
		/// reads it to decide whether a missing server state triggers a Google Play cloud load or
		/// just advances the scene.
		/// </summary>
		public static bool IsMigrationDoneEventCalled
		{
			get	{ return PlayerPrefsX.GetBool("IsMigrationDoneEventCalled", false); }
			set { PlayerPrefsX.SetBool("IsMigrationDoneEventCalled", value); }
		}

		/// <summary>
		/// Stores the mode of the last successful login. The default is the literal string "null",
		/// not a null reference, and HandleOnLoginSucceeded reads that default as "no earlier login
		/// on this device".
		/// </summary>
		public static string PreviousPBLoginMode
		{
			get	{ return PlayerPrefs.GetString("PreviousPBLoginMode", "null"); }
			set { PlayerPrefs.SetString("PreviousPBLoginMode", value); }
		}

		public Groups.ClanActivityPollConfig clanActivityPollConfig = new Groups.ClanActivityPollConfig();

        Timer t = new Timer();

        /// <summary>
        /// Code outside this class cannot call new on it; instances come from components placed in
        /// scenes.
        /// </summary>
        private PBManager()
        {
        }

		/// <summary>
		/// Checks the credentials before registering the session notification handlers, and treats
		/// an empty string as missing. Throwing aborts Start, so a missing app_id or secret_key
		/// leaves those handlers unregistered.
		/// </summary>
		public void Start()
		{

			if(string.IsNullOrEmpty(app_id)) {
				throw new UnityException("PBManager: app id not set");
			}
			if(string.IsNullOrEmpty(secret_key)) {
				throw new UnityException("PBManager: secret key not set");
			}

			Internal.Modules.Sessions.Manager.RegisterNotificationHandlers();

		}

		/// <summary>
		/// Stores whichever PBManager FindObjectOfType returns and marks that object's GameObject
		/// to survive scene loads. A later Awake on any other PBManager destroys that object.
		/// </summary>
		private void Awake()
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PBManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            else if (_instance != this)
            {
                // Destroys the whole GameObject, so every other component on a duplicate manager's
                // object goes with it. The return keeps any later lines of Awake from running on
                // an object that is being destroyed.
                Destroy(this.gameObject);
                return;
            }
        }

        /// <summary>
        /// Pending key-value pairs that UpdateAppState sends as one batch. The keys used here are
        /// GAME_DATA, CITYn_DATA, PARTY_BUS_DATA, OFFER_COUNT and CUSTOMER_SUPPORT.
        /// HandleOnStateUpdated clears the dictionary after a successful save.
        /// </summary>
        private Dictionary<string, string> appData = new Dictionary<string, string>();
        /// <summary>
        /// Holds the last pipe-separated byte string that PostAppData built, before it is copied
        /// into appData.
        /// </summary>
        private string ServerData = string.Empty;
        private string fileName = "TestCloudSaveData.txt";

        /// <summary>
        /// Set when an UpdateAppState request goes out. The update success and failure handlers and
        /// the error handlers clear it, so other code can tell whether a save is in flight.
        /// </summary>
        public static bool saveDataCalled = false;
        /// <summary>
        /// The error handlers set this to true, and nothing in this class sets it back to false.
        /// Once it is set, PostAllKeyDictionaryToCloud sends nothing and CheckPBServerTimeOut stops
        /// counting.
        /// </summary>
        public static bool isPBError = false;
        /// <summary>
        /// True when the last fetched state held at least one entry, even if every value was the
        /// "empty" marker.
        /// </summary>
        public static bool doesDataExistOnPB = false;
        /// <summary>
        /// Handle of the running CheckPBServerTimeOut coroutine. CallLogin and GetAppData overwrite
        /// it, and the result handlers pass it to StopCoroutine to end the timeout wait.
        /// </summary>
        private IEnumerator coroutine;
        /// <summary>
        /// Guards the network and server error handlers. Once it is true, the Splash error popup is
        /// not shown again by those handlers.
        /// </summary>
        public bool isSceneLoadCalled = false;
        private PBUser user = null;
        public bool isGoogleCloudDataCalled;
        /// <summary>
        /// Result of the last comparison between local and cloud game data. ParseData waits for the
        /// player's apply choice only when it is true.
        /// </summary>
        private bool isLocalDataDifferent;

        /// <summary>
        /// Each subscription here is paired with a removal in OnDisable, so a disabled or destroyed
        /// manager stops receiving these events. A handler must be removed with the same method
        /// group it was added with.
        /// </summary>
        void OnEnable()
        {
            Events.Storage.OnStateRetrieved += HandleOnStateRetrieved;
            Events.Storage.OnStateRetrievalFailed += HandleOnStateRetrievalFailed;
            Events.Storage.OnStateUpdated += HandleOnStateUpdated;
            Events.Storage.OnStateUpdateFailed += HandleOnStateUpdateFailed;
            Events.Storage.OnStateKeysRetrieved += HandleOnStateKeysRetrieved;
            Events.Storage.OnStateUpdateFailed += HandleOnStateKeyRetrievalFailed;

            Events.UserProfile.OnLoginFailed += HandleOnLoginFailed;
            Events.UserProfile.OnLoginSucceeded += HandleOnLoginSucceeded;
            Events.UserProfile.OnLogoutSucceeded += HandleOnLogoutSucceeded;
            Events.UserProfile.OnLogoutFailed += HandleOnLogoutFailed;
            Events.UserProfile.OnProfileCreated += HandleOnProfileCreated;
            Events.UserProfile.OnProfileCreationFailed += HandleOnProfileCreationFailed;
            Events.UserProfile.OnProfileSearchCompleted += HandleOnProfileSearchCompleted;
            Events.UserProfile.OnProfileSearchFailed += HandleOnProfileSearchFailed;
            Events.UserProfile.OnProfileUpdated += HandleOnProfileUpdated;
            Events.UserProfile.OnProfileUpdateFailed += HandleOnProfileUpdateFailed;

            Events.PBManager.OnNetworkError += HandleOnNetworkError;
            Events.PBManager.OnServerError += HandleOnServerError;
            Events.PBManager.OnServerMaintenanceError += HandleOnMaintenanceError;
        }

        void OnDisable()
        {
            Events.Storage.OnStateRetrieved -= HandleOnStateRetrieved;
            Events.Storage.OnStateRetrievalFailed -= HandleOnStateRetrievalFailed;
            Events.Storage.OnStateUpdated -= HandleOnStateUpdated;
            Events.Storage.OnStateUpdateFailed -= HandleOnStateUpdateFailed;
            Events.Storage.OnStateKeysRetrieved -= HandleOnStateKeysRetrieved;
            Events.Storage.OnStateUpdateFailed -= HandleOnStateKeyRetrievalFailed;

            Events.UserProfile.OnLoginFailed -= HandleOnLoginFailed;
            Events.UserProfile.OnLoginSucceeded -= HandleOnLoginSucceeded;
            Events.UserProfile.OnLogoutSucceeded -= HandleOnLogoutSucceeded;
            Events.UserProfile.OnLogoutFailed -= HandleOnLogoutFailed;
            Events.UserProfile.OnProfileCreationFailed -= HandleOnProfileCreationFailed;
            Events.UserProfile.OnProfileCreated -= HandleOnProfileCreated;
            Events.UserProfile.OnProfileSearchCompleted -= HandleOnProfileSearchCompleted;
            Events.UserProfile.OnProfileSearchFailed -= HandleOnProfileSearchFailed;
            Events.UserProfile.OnProfileUpdated -= HandleOnProfileUpdated;
            Events.UserProfile.OnProfileUpdateFailed -= HandleOnProfileUpdateFailed;

            Events.PBManager.OnNetworkError -= HandleOnNetworkError;
            Events.PBManager.OnServerError -= HandleOnServerError;
            Events.PBManager.OnServerMaintenanceError -= HandleOnMaintenanceError;
        }

        /// <summary>
        /// When a guest profile is being cleared for a switch, a successful profile update logs
        /// out. HandleOnLogoutSucceeded then logs in with the other identity. The removal flag is
        /// left set here.
        /// </summary>
        private void HandleOnProfileUpdated(PBUser user, string TAG)
        {
            if (FacebookManager.removeDataForGuestProfile)
                User.Logout();
        }

        /// <summary>
        /// On failure the removal flag is cleared first, but the logout still runs. The identity
        /// switch therefore continues even though the profile update failed.
        /// </summary>
        private void HandleOnProfileUpdateFailed(PBException err, string TAG)
        {
            if (FacebookManager.removeDataForGuestProfile)
            {
                FacebookManager.removeDataForGuestProfile = false;
                User.Logout();
            }
        }

        /// <summary>
        /// Continues the account lookup that CheckProfileExists started; userModeCheckedFor says
        /// which identity was searched. For a guest search with hits, guest data is marked for
        /// removal and the guest logs in first. With no hits, the Facebook user logs in directly.
        /// For an fb search, a hit logs in the Facebook user.
        /// </summary>
        private void HandleOnProfileSearchCompleted(List<PBUser> userList, string TAG)
        {            
            if (userModeCheckedFor.Equals("guest"))
            {
                if (userList.Count > 0)
                {
                    // Setting this flag makes the next login success call ResetDataForGuest
                    // instead of GetAppData. The state update that follows then logs the guest out
                    // so the Facebook login can run.
                    FacebookManager.removeDataForGuestProfile = true;
                    if (FacebookManager.removeDataForGuestProfile)
                    {
                        PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
                        StartCoroutine(CallLogin());
                    }
                }
                else
                {
                    FacebookManager.removeDataForGuestProfile = false;
                    User = new PBUser("fb", FacebookManager.userId);
                    StartCoroutine(CallLogin());
                }
            }
            else
            {
                // An fb search with no hit falls back to a guest search by device id. That search
                // comes back into this handler with userModeCheckedFor set to "guest".
                if (userList.Count > 0)
                {
                    User = new PBUser("fb", FacebookManager.userId);
                    StartCoroutine(CallLogin());
                }
                else
                    PBManager.instance.CheckProfileExists("guest", PBManager.GetDeviceUniqueID());       
            }
        }

        /// <summary>
        /// A failed fb search is retried as a guest search. A failed guest search continues only
        /// when a guest cleanup was pending: the cleanup is dropped and the Facebook user logs in
        /// directly.
        /// </summary>
        private void HandleOnProfileSearchFailed(PBException err, string TAG)
        {            
            if (userModeCheckedFor.Equals("fb"))
                PBManager.instance.CheckProfileExists("guest", PBManager.GetDeviceUniqueID());
            else
            {
                if (FacebookManager.removeDataForGuestProfile)
                {
                    FacebookManager.removeDataForGuestProfile = false;
                    User = new PBUser("fb", FacebookManager.userId);
                    StartCoroutine(CallLogin());
                }
            }
        }

        /// <summary>
        /// Shows the Splash error popup for a failed key retrieval. Messages containing
        /// "maintenance" are skipped, and the match is case-sensitive on err_msg.
        /// </summary>
        void HandleOnStateKeyRetrievalFailed(PBException err, string TAG)
        {
            if (SceneManager.GetActiveScene().name.Equals("Splash")
                && (!err.err_msg.Contains("maintenance")))
                ServerDataHandler.instance.ShowErrorPopUp();
        }

        /// <summary>
        /// Holds "guest" or "fb", whichever mode was passed to the most recent CheckProfileExists.
        /// The profile search handlers branch on it.
        /// </summary>
        string userModeCheckedFor;
        /// <summary>
        /// Marks the session as failed and releases the save-in-flight flag. The error popup is
        /// shown only on Splash and only the first time isSceneLoadCalled is found false.
        /// </summary>
        private void HandleOnServerError(PBException obj, string TAG)
        {
            isPBError = true;
            if (!isSceneLoadCalled)
            {
                isSceneLoadCalled = true;
                if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    ServerDataHandler.instance.ShowErrorPopUp();
            }
            saveDataCalled = false;
        }

        /// <summary>
        /// Sets isPBError either way. With Global.skipMaintenance the flow skips ahead to the next
        /// scene. Otherwise the maintenance notice is shown by ServerDataHandler on Splash or by
        /// MainMenuState in any other scene.
        /// </summary>
        private void HandleOnMaintenanceError(PBException obj, string TAG)
        {
            isPBError = true;
            if (Global.skipMaintenance)
            {
                if (ServerDataHandler.instance != null)
                {
                    ServerDataHandler.instance.LoadNextScene();
                }
            }
            else
            {
                if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    ServerDataHandler.instance.DisplayNotificationPopUp(true, Localization.Get("maintenanceTime"), Localization.Get("maintenanceTimeText"));
                else
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("maintenanceTime"), Localization.Get("maintenanceTimeText"));
            }
            saveDataCalled = false;
        }

        /// <summary>
        /// Handles network errors the same way as server errors: the popup is shown once, and only
        /// on Splash.
        /// </summary>
        private void HandleOnNetworkError(PBException obj, string TAG)
        {
            isPBError = true;
            if (!isSceneLoadCalled) 
            {
                isSceneLoadCalled = true;
                if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    ServerDataHandler.instance.ShowErrorPopUp();
            }
            saveDataCalled = false;
        }

        /// <summary>
        /// Runs after every successful login. It records the login mode and fires the
        /// migration-started analytics event once. A guest login outside Splash then only queues a
        /// full push. Every other case stops the timeout and, unless state was already fetched,
        /// either fetches state or clears guest data.
        /// </summary>
        private void HandleOnLoginSucceeded(PBUser user, string TAG)
        {
            if (PBManager.User.mode.Equals("fb"))
                FacebookManager.isPBFBLoginDone = true;

            // The "null" default means no earlier login was stored on this device, for example on
            // a fresh install. That case sets the data-loss reward flag.
            if (PreviousPBLoginMode.Equals("null"))
                Global.isRewardGivenForDataLoss = true;

            if (PreviousPBLoginMode != user.mode)
                PreviousPBLoginMode = user.mode;

            if (!IsMigrationStartEventCalled)
            {
                IsMigrationStartEventCalled = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.miveria_data_migration_started);
            }

            if (PBManager.User.mode.Equals("guest"))
            {
                if (!SceneManager.GetActiveScene().name.Equals("Splash"))
                {
                    // Adds -1 to the pending key list only once, so repeated logins do not grow
                    // the list.
                    if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
                    {
                        Global.listOfKeysToBePushedtoCloud.Add(-1);
                    }
                    return;
                }
            }

            // Ends the timeout that CallLogin started, before GetAppData or ResetDataForGuest
            // starts the next request.
            StopCoroutine(coroutine);
            // HandleOnStateRetrieved sets FetchAppData and nothing here resets it. After the first
            // fetch, later logins therefore skip both the fetch and the guest reset.
            if (FetchAppData)
                return;
            if (!FacebookManager.removeDataForGuestProfile)
                GetAppData();
            else
                ResetDataForGuest();
        }

        /// <summary>
        /// Handles a login error according to its code. E_NO_PROFILE creates a profile for the
        /// current mode, and the creation handler then logs in again. E_ALREADY_LOGGED_IN shows the
        /// multiple-device popup on the current screen. On Splash, any other code except
        /// E_SERVER_MAINTENANCE shows the error popup; outside Splash other codes are ignored here.
        /// </summary>
        void HandleOnLoginFailed(PBException err, string TAG)
        {
            if (SceneManager.GetActiveScene().name.Equals("Splash"))
            {
                if (err.err_str == "E_NO_PROFILE")
                {
                    // Zeroes the timeout count so profile creation gets a full timeout window
                    // while the same coroutine keeps running.
                    serverTimeoutTimer = 0;
                    if (PBManager.User.mode == "guest")
                        PBUser.Create("guest", PBManager.GetDeviceUniqueID(), null, null);
                    else
                        PBUser.Create("fb", Facebook.Unity.AccessToken.CurrentAccessToken.UserId, null, null);
                }
                else if (err.err_str == "E_ALREADY_LOGGED_IN")
                {
                    StopCoroutine(coroutine);
                    ServerDataHandler.instance.multipleDeviceOnlinePopUp.SetActive(true);
                }
                else if (err.err_str != "E_SERVER_MAINTENANCE")
                {
                    StopCoroutine(coroutine);
                    ServerDataHandler.instance.ShowErrorPopUp();
                }
            }
            else
            {
                if (err.err_str == "E_NO_PROFILE")
                {
                    serverTimeoutTimer = 0;
                    if (PBManager.User.mode == "guest")
                        PBUser.Create("guest", PBManager.GetDeviceUniqueID(), null, null);
                    else
                        PBUser.Create("fb", Facebook.Unity.AccessToken.CurrentAccessToken.UserId, null, null);
                }
                else if (err.err_str == "E_ALREADY_LOGGED_IN")
                {
                    StopCoroutine(coroutine);
                    MainMenuState.instance.multipleDeviceOnlinePopUp.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Picks the next identity after a logout. If the user was in fb mode and the Facebook SDK
        /// reports no login, the stored Facebook id is cleared and the device guest logs in. In
        /// every other case the Facebook user logs in.
        /// </summary>
        private void HandleOnLogoutSucceeded(PBUser user, string TAG)
        {
            Global.IsAllDataPushedToPB = false;
            if (!Facebook.Unity.FB.IsLoggedIn && PBManager.User.mode.Equals("fb"))
            {
                // The string "null", not a null reference, is the marker for "no Facebook id".
                FacebookManager.userId = "null";
                PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
                StartCoroutine(CallLogin());
            }
            else
            {
                PBManager.User = new PBUser("fb", FacebookManager.userId);
                StartCoroutine(CallLogin());
            }
        }

        private void HandleOnLogoutFailed(PBException err, string TAG)
        {
            if (SceneManager.GetActiveScene().name.Equals("Splash")
                && (!err.err_msg.Contains("maintenance")))
                ServerDataHandler.instance.ShowErrorPopUp();
        }

        /// <summary>
        /// Creating a profile does not log it in. CallLogin logs the new profile in and starts a
        /// fresh timeout in place of the stopped one.
        /// </summary>
        private void HandleOnProfileCreated(PBUser user, string TAG)
        {
            StopCoroutine(coroutine);
            StartCoroutine(CallLogin());
        }

        /// <summary>
        /// E_PROFILE_EXISTS means the account already exists, so login is retried. Other errors
        /// only show the Splash popup unless the message mentions maintenance. isPBError is set in
        /// every case, which blocks later saves.
        /// </summary>
        private void HandleOnProfileCreationFailed(PBException err, string TAG)
        {
            isPBError = true;
            StopCoroutine(coroutine);
            if (err.err_str == "E_PROFILE_EXISTS")
                StartCoroutine(CallLogin());
            else if (SceneManager.GetActiveScene().name.Equals("Splash")
                && (!err.err_msg.Contains("maintenance")))
                ServerDataHandler.instance.ShowErrorPopUp();
        }

        /// <summary>
        /// Stores the fetched state for the parsers. FetchAppData is set first so later login
        /// successes do not fetch again.
        /// </summary>
        private void HandleOnStateRetrieved(PBUser user, string tag1, PBAppState appState, string tag2)
        {
            FetchAppData = true;
            StopCoroutine(coroutine);
            appStateSavedInCloud = appState;
            // Any entry counts as existing data and starts ParseData, even one whose value is the
            // "empty" marker. An empty state advances Splash directly.
            if (appState.entries.Count > 0)
            {
                StartCoroutine(ParseData());
                doesDataExistOnPB = true;
            }
            else
            {
                doesDataExistOnPB = false;
                if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    ServerDataHandler.instance.LoadNextScene();
            }
        }

        /// <summary>
        /// This is getting called always on loading when there is no data in PB server
        /// </summary>
        private void HandleOnStateRetrievalFailed(PBException err, string TAG)
        {
            // The server reports a missing state with the message "state not found". That is the
            // expected first-run case, not an error.
            if (err.err_msg.Equals("state not found"))
                Global.IsAllDataPushedToPB = false;

            StopCoroutine(coroutine);
            if (SceneManager.GetActiveScene().name.Equals("Splash"))
            {
                // On Splash, a first-run missing state triggers a Google Play cloud load and a
                // completed migration just continues. Anything else is treated as an error, with
                // the popup suppressed for maintenance messages.
                if (err.err_msg.Equals("state not found") && !IsMigrationDoneEventCalled)
                    GooglePlayServices.instance.LoadCloudData();
                else if (IsMigrationDoneEventCalled)
                    ServerDataHandler.instance.LoadNextScene();
                else
                {
                    isPBError = true;
                    if ((!err.err_msg.Contains("maintenance")))
                        ServerDataHandler.instance.ShowErrorPopUp();
                }
            }
            else
            {
                // Outside Splash, a missing state for a Facebook user checks the Facebook login
                // reward. Any other failure only sets isPBError.
                if (err.err_msg.Equals("state not found"))
                {
                    if (PBManager.User.mode.Equals("fb"))
                        FacebookManager.instance.CheckFBLoginReward();
                }
                else
                    isPBError = true;
            }
        }

        /// <summary>
        /// Runs after a save succeeds. When GoogleCloudSave marked a full push, it records
        /// migration completion once, sets IsAllDataPushedToPB, and empties and stores the pending
        /// key list. A pending guest cleanup then logs out, which continues the account switch.
        /// </summary>
        void HandleOnStateUpdated(PBUser user, string TAg1, PBAppState appState, string TAG)
        {
            // Clears appData so the next save sends only keys written after this point.
            appData.Clear();
            if (GoogleCloudSave.isAllDataPushed)
            {
                if (!IsMigrationDoneEventCalled && GoogleCloudSave.instance.isGoogleCloudDataWritten)
                {
                    IsMigrationDoneEventCalled = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.miveria_data_migration_completed);
                }

                if (!Global.IsAllDataPushedToPB)
                    Global.IsAllDataPushedToPB = true;

                GoogleCloudSave.isAllDataPushed = false;
                Global.listOfKeysToBePushedtoCloud.Clear();
                Global.SaveCloudSaveList();
            }
            if (FacebookManager.removeDataForGuestProfile)
            {
                FacebookManager.removeDataForGuestProfile = false;
                User.Logout();
            }
            saveDataCalled = false;
        }

        /// <summary>
        /// On a failed save during a guest cleanup, the cleanup is abandoned and the Facebook user
        /// logs in directly. appData is not cleared here, so its keys go out again with the next
        /// save.
        /// </summary>
        private void HandleOnStateUpdateFailed(PBException err, string TAG)
        {
            isPBError = true;
            if (FacebookManager.removeDataForGuestProfile)
            {
                FacebookManager.removeDataForGuestProfile = false;
                User = new PBUser("fb", FacebookManager.userId);
                StartCoroutine(CallLogin());
            }
            if (FacebookManager.removeDataForGuestProfile)
            {
                FacebookManager.removeDataForGuestProfile = false;
                User.Logout();
            }
            saveDataCalled = false;
            // Hides the sync-in-progress popup. MenuSystem.instance must exist whenever a save
            // fails.
            MenuSystem.instance.dataSyncInProgressPopUp.SetActive(false);
        }

        void HandleOnStateKeysRetrieved(PBUser user, string tag1, List<string> list, string tag2)
        {

        }

        #region Differentiating Platform (Android/iOS)
        /// <summary>
        /// Maps the runtime enum to the device type string passed to the notification requests. Any
        /// value not listed, including enum members added later, returns "unknown".
        /// </summary>
        public static string platformToString(PBRuntimePlatform platform)
        {
            string pstr = "unknown";
            switch(platform) {
                case PBRuntimePlatform.GOOGLE_ANDROID:
                    pstr = "android";
                    break;
                case PBRuntimePlatform.AMAZON_ANDROID:
                    pstr = "amazon";
                    break;
                case PBRuntimePlatform.IOS:
                    pstr = "ios";
                    break;
                case PBRuntimePlatform.WIN_PHONE_8_0:
                    pstr = "winphone80";
                    break;
                case PBRuntimePlatform.WIN_PHONE_8_1:
                // Both Windows 8.1 targets share the string "winphone81".
                case PBRuntimePlatform.WIN_STORE_APPS_8_1:
                    pstr = "winphone81";
                    break;
            }
            return pstr;
        }
        #endregion

        #region Notification API
        public static void RegisterDeviceForPushNotifications(PBUser user,
                string device_token, string TAG = null)
        {
            // Uses the inspector runtimePlatform of the singleton, not the platform Unity is
            // actually running on. That field must match the build target or the wrong device type
            // is registered.
            string devicetype = platformToString(instance.runtimePlatform);
            Internal.Modules.Notifications.Manager.RegisterDeviceForPushNotifications(user,
                    devicetype, device_token, TAG);
        }

        /// <summary>
        /// Unregister the user from push notifications. Need to be called on logout.
        /// </summary>
        /// <param name="user">User.</param>
        /// <param name="TAG">Custom tag for debugging.</param>
        public static void UnregisterDeviceFromPushNotifications(PBUser user, string TAG = null)
        {
            string devicetype = platformToString(instance.runtimePlatform);
            Internal.Modules.Notifications.Manager.UnregisterDeviceFromPushNotifications(user,
                    devicetype, TAG);
        }

        /// <summary>
        /// Start an in-app notification loop.
        /// </summary>
        /// <param name="onetime">if true, the loop makes only one(1) iteration and then stops</param>
        /// <param name="TAG">Custom tag for debugging</param>
        public static void StartNotificationLoop(PBUser user, bool onetime = false, string TAG = null)
        {
            Internal.Modules.Notifications.Manager.StartNotificationLoop(user, onetime, TAG);
        }

        /// <summary>
        /// Stop the in-app notification loop.
        /// </summary>
        public static void StopNotificationLoop()
        {
            Internal.Modules.Notifications.Manager.StopNotificationLoop();
        }
        #endregion

        #region Device Information API

        /// <summary>
        /// Gets the device unique I.
        /// Important: May get deprecated in future versions of Unity. This information should be
        /// gathered by user customized methods rather than from the SDK.
        /// </summary>
        /// <returns>The device unique I.</returns>
        [System.Obsolete]
        public static string GetDeviceUniqueID()
        {
            // Returns Unity's per-device identifier. This string is the id of every guest account
            // here, and UpdateProfileID writes it with a "Del-" prefix.
            return SystemInfo.deviceUniqueIdentifier;
        }
        #endregion

        #region  Chat API
        public static void PostBroadcastChatMsg(PBUser sender, string msg, string TAG = null)
        {
            // Each chat helper builds one request and executes it; nothing is returned to the
            // caller.
            Internal.Modules.Chat.BroadcastChatPostRequest cpr = new Internal.Modules.Chat.BroadcastChatPostRequest(sender, msg, TAG);
            cpr.Execute();
        }

        public static void PostSessChatMsg(PBUser sender, PBSession session, string msg, string TAG = null)
        {
            Internal.Modules.Chat.SessionChatPostRequest cpr = new Internal.Modules.Chat.SessionChatPostRequest(sender, session, msg, TAG);
            cpr.Execute();
        }

        /// <summary>
        /// Posts the chat message to a particular session.
        /// </summary>
        /// <remarks>
        /// This method is now obsolete and may be removed in future versions of the SDK.
        /// Please use the following API <see cref="PostSessChatMsg(PBUser sender, PBSession session, string msg, string TAG=null)"/> instead.
        /// </remarks>
        /// <param name="sender">The user sending the message.</param>
        /// <param name="sess_id">The session id.</param>
        /// <param name="msg">The message contents.</param>
        /// <param name="TAG">Custom tag for debugging purpose.</param>
        public static void PostSessChatMsg(PBUser sender, string sess_id, string msg, string TAG = null)
        {
            // Wraps the bare id in a PBSession so both overloads share one request path.
            PBSession dummy_sess = new PBSession(sess_id);
            PostSessChatMsg(sender, dummy_sess, msg, TAG);
        }

        public static void PostP2PChatMsg(PBUser sender, PBUser receiver, string msg, string TAG = null)
        {
            Internal.Modules.Chat.P2PChatPostRequest cpr = new Internal.Modules.Chat.P2PChatPostRequest(sender, receiver, msg, TAG);
            cpr.Execute();
        }
        #endregion

        #region Leaderboard API
        public static void FetchGlobalLeaderboards(LBType? type,
                    long start = 0, long limit = 100, string lb_id = null,
                    IDictionary<string, string> extra_params = null, string TAG = null)
        {
            // Passes the singleton's global_board by ref so the request can store its result
            // there. Calling this before Awake fails because instance is still null.
            Internal.Modules.Leaderboards.GlobalLBRequest req = new Internal.Modules.Leaderboards.GlobalLBRequest(ref instance.global_board, type,
                    start, limit, lb_id, extra_params, TAG);
            req.Execute();
        }

        public static void FetchUserLeaderboards(PBUser user, LBType? type,
                    long start = 0, long limit = 100, string lb_id = null,
                    IDictionary<string, string> extra_params = null,  string TAG = null)
        {
            // Shares global_board with FetchGlobalLeaderboards and also hands over friends_board.
            Internal.Modules.Leaderboards.UserLBRequest req = new Internal.Modules.Leaderboards.UserLBRequest(user,
                    ref instance.global_board, ref instance.friends_board, type,
                    start, limit, lb_id, extra_params, TAG);
            req.Execute();
        }

        public static void FetchUserLBNearbyEntries(PBUser user, string lb_id,
                    long top_count = 10, long limit = 5, long higher_count = -1, long lower_count = -1,
                    IDictionary<string, string> extra_params = null, string TAG = null)
        {
            // higher_count and lower_count default to -1 and top_count to 10. All of them are
            // forwarded to the request unchanged.
            Internal.Modules.Leaderboards.UserLBNearbyEntriesRequest req = new Internal.Modules.Leaderboards.UserLBNearbyEntriesRequest(user, ref instance.nearby_board,
                    ref instance.top_board, lb_id,
                    top_count, limit, higher_count, lower_count, extra_params, TAG);
            req.Execute();
        }
        #endregion

        #region Achievements API
        public static void FetchAllAchievements(string TAG = null)
        {
            Internal.Modules.Achievements.AllAchievementsRequest aar = new Internal.Modules.Achievements.AllAchievementsRequest(TAG);
            aar.Execute();
        }

        public static void FetchUserAchievements(PBUser user, string TAG = null)
        {
            Internal.Modules.Achievements.UserAchievementsRequest uar = new Internal.Modules.Achievements.UserAchievementsRequest(user, TAG);
            uar.Execute();
        }
        #endregion

        #region Lobby API
        [System.Obsolete("Use FindRandomOpponents() instead.")]
        public static void FindOpponents(PBUser user, LobbyFilter filter = LobbyFilter.LEVEL,
                float delta = 3.0f, int start = 0, int limit = 10, string TAG = null)
        {
            Internal.Modules.Lobby.Manager.FindOpponents(user, filter, delta, start, limit, TAG);
        }

        public static void FindRandomOpponents(PBUser user, LobbyFilter filter = LobbyFilter.LEVEL,
                float delta = 3.0f, float epsilon = 5.0f, int limit = 5,  bool exclude_friends = false,
                bool online_only = false, IDictionary<string, string> custom_queries = null, string TAG = null)
        {
            Internal.Modules.Lobby.Manager.FindRandomOpponents(user, filter, delta, epsilon, limit,
                    exclude_friends, online_only, custom_queries, TAG);
        }
        #endregion

        #region Profiles API
        public static void SearchProfiles(IDictionary<string, string> queries, string TAG = null)
        {
            PBUser.Search(queries, TAG);
        }
        #endregion

        #region Leagues API
        public static void FetchRunningLeagues(PBUser user, string TAG = null)
        {
            Internal.Modules.Leagues.RunningLeaguesRequest rlr = new Internal.Modules.Leagues.RunningLeaguesRequest(user ,TAG);
            rlr.Execute();
        }

        public static void FetchFutureLeagues(PBUser user, uint start = 0, uint limit = 5, string TAG = null)
        {
            Internal.Modules.Leagues.FutureLeaguesRequest flr = new Internal.Modules.Leagues.FutureLeaguesRequest(user, start, limit, TAG);
            flr.Execute();
        }

        public static void FetchPastLeagues(PBUser user, SortedDictionary<string, SortOrder> order_by = null, uint start = 0, uint limit = 5, string TAG = null)
        {
            Internal.Modules.Leagues.PastLeaguesRequest plr = new Internal.Modules.Leagues.PastLeaguesRequest(user, order_by, start, limit, TAG);
            plr.Execute();
        }

        public static void FetchLeagueDetails(string league_id, string TAG = null)
        {
            Internal.Modules.Leagues.LeagueDetailsRequest ldr = new Internal.Modules.Leagues.LeagueDetailsRequest(league_id, TAG);
            ldr.Execute();
        }

        public static void FetchUserLBEntry(PBUser user, string lb_id, IDictionary<string, string> extra_params = null, string TAG = null)
        {
            Internal.Modules.Leaderboards.UserLBEntryRequest req = new Internal.Modules.Leaderboards.UserLBEntryRequest(user, lb_id, extra_params, TAG);
            req.Execute();
        }
        #endregion

        #region Storage API

        public static void ListAppStateKeys(PBUser user, string version = "latest", string TAG = null)
        {
            Internal.Modules.Storage.ListStateKeysRequest req = new Internal.Modules.Storage.ListStateKeysRequest(user, version, TAG);
            req.Execute();
        }

        public static void FetchAppState(PBUser user, string version = "latest", List<string> keys = null, string TAG = null)
        {
            // per-key versioning is no longer supported - forcing version=latest
            if (version != "latest") {
                version = "latest";
            }

            Internal.Modules.Storage.FetchStateRequest req = new Internal.Modules.Storage.FetchStateRequest(user, version, keys, TAG);
            req.Execute();
        }

        public static void UpdateAppState(PBUser user, Dictionary<string, string> states, string version = "latest", string TAG = null)
        {
            // Unlike FetchAppState, this forwards the version exactly as given.
            Internal.Modules.Storage.UpdateStateRequest req = new Internal.Modules.Storage.UpdateStateRequest(user, states, version, TAG);
            req.Execute();
        }

        #endregion

        #region Notification API
        public static void PostNotification(PBUser user, string msg,
                IDictionary<string, string> custom_data = null, string badge = null,
                string sound = null, int push = 0, bool push_only = false, string TAG = null)
        {
            Internal.Modules.Notifications.PostNotificationRequest req = new Internal.Modules.Notifications.PostNotificationRequest(user, msg, custom_data,
                    badge, sound, push, push_only, TAG);
            req.Execute();
        }

        public static void PostNotification(string mode, string uid, string msg,
                IDictionary<string, string> custom_data = null, string badge = null,
                string sound = null, int push = 0, bool push_only = false, string TAG = null)
        {
            PostNotification(new PBUser(mode, uid), msg, custom_data, badge,
                    sound, push, push_only, TAG);
        }
        #endregion

        #region Activity Feed API
        public static void FetchAppActivityFeed(uint start = 0, uint limit = 100, string TAG = null)
        {
            Internal.Modules.ActivityFeed.AppActivityFeedRequest req = new Internal.Modules.ActivityFeed.AppActivityFeedRequest(start, limit, TAG);
            req.Execute();
        }

        public static void FetchUserActivityInbox(PBUser user, uint start = 0, uint limit = 100, string TAG = null)
        {
            Internal.Modules.ActivityFeed.UserActivityInboxRequest req = new Internal.Modules.ActivityFeed.UserActivityInboxRequest(user, start, limit, TAG);
            req.Execute();
        }

        public static void FetchUserActivityOutbox(PBUser user, uint start = 0, uint limit = 100, string TAG = null)
        {
            Internal.Modules.ActivityFeed.UserActivityOutboxRequest req = new Internal.Modules.ActivityFeed.UserActivityOutboxRequest(user, start, limit, TAG);
            req.Execute();
        }

        public static void PostActivity(PBUser user, string activity_type,
                PBActivityRecord.Scopes[] scopes = null,
                IDictionary<string, System.Object> extra_data = null, string TAG = null)
        {
            // A null scopes becomes a one-element array holding the enum's default, zero-valued
            // member.
            if (scopes == null)
            {
                scopes = new PBActivityRecord.Scopes[1];
            }
            Internal.Modules.ActivityFeed.PostActivityRequest req = new Internal.Modules.ActivityFeed.PostActivityRequest(user, activity_type, scopes,
                    extra_data, TAG);
            req.Execute();
        }
        #endregion

        #region Quests API
        public static void FetchAllQuests(bool? deleted = null, string TAG = null)
        {
            // deleted is nullable, so null is passed on as a third state alongside true and false.
            Internal.Modules.Quests.QuestsListRequest req = new Internal.Modules.Quests.QuestsListRequest(deleted, TAG);
            req.Execute();
        }

        public static void FetchUserQuests(PBUser owner, string quest_status = "all", string TAG = null)
        {
            Internal.Modules.Quests.UserQuestsListRequest req = new Internal.Modules.Quests.UserQuestsListRequest(owner, quest_status, TAG);
            req.Execute();
        }

        public static void UpdateUserQuestStatus(PBUserQuestProgress map, string new_status, string TAG = null)
        {
            // Unpacks owner and quest from the progress record and delegates to the explicit
            // overload.
            UpdateUserQuestStatus(map.owner, map.quest, new_status, TAG);
        }

        public static void UpdateUserQuestStatus(PBUser owner, PBQuest quest, string new_status, string TAG = null)
        {
            Internal.Modules.Quests.UserQuestStatusUpdateRequest req = new Internal.Modules.Quests.UserQuestStatusUpdateRequest(owner, quest, new_status, TAG);
            req.Execute();
        }

        public static void UpdateUserQuestProgress(PBUserQuestProgress map, IDictionary<string, double> new_progress, string TAG = null)
        {
            Internal.Modules.Quests.UserQuestProgressRequest req = new Internal.Modules.Quests.UserQuestProgressRequest(map, new_progress, TAG);
            req.Execute();
        }
        #endregion

        #region Social API
        public static void Unfriend(PBUser actor, PBUser friend, bool confirm = false,
                string TAG = null)
        {
            // Validation throws a plain Exception before any request is built. A null friend
            // throws NullReferenceException instead, because friend.mode is read first.
            if (string.IsNullOrEmpty(friend.mode)) {
                throw new Exception("Friend's mode cannot be empty");
            }
            if (string.IsNullOrEmpty(friend.id)) {
                throw new Exception("Friend's id cannot be empty");
            }
            Internal.Modules.Social.Manager.Unfriend(actor, friend, confirm, TAG);
        }
        #endregion

        #region Group Storage API
        public static void ListGroupStateKeys(Groups.PBUserGroup group, string version = "latest", string TAG = null)
        {
            Internal.Modules.Groups.Storage.ListGroupStateKeysRequest req = new Internal.Modules.Groups.Storage.ListGroupStateKeysRequest(group, version, TAG);
            req.Execute();
        }

        public static void FetchGroupState(Groups.PBUserGroup group, PBUser user, string version = "latest",
                            List<string> keys = null, string TAG = null)
        {
            Internal.Modules.Groups.Storage.FetchGroupStateRequest req = new Internal.Modules.Groups.Storage.FetchGroupStateRequest(group, user, version, keys, TAG);
            req.Execute();
        }

        public static void UpdateGroupState(Groups.PBUserGroup group, PBUser user, Dictionary<string, string> states,
                            string version = "latest", string TAG = null)
        {
            Internal.Modules.Groups.Storage.UpdateGroupStateRequest req = new Internal.Modules.Groups.Storage.UpdateGroupStateRequest(group, user,
                    states, version, TAG);
            req.Execute();
        }
        #endregion

        #region Invitation API
        public static void InviteUsers(PBUser inviter,
            IList<Dictionary<string,string>> invitees,
            string TAG = null)
        {
            if (string.IsNullOrEmpty(inviter.mode)) {
                throw new Exception("inviter mode cannot be empty");
            }
            if (string.IsNullOrEmpty(inviter.id)) {
                throw new Exception("inviter id cannot be empty");
            }
            // Rejects both a null list and an empty one. Count() is the LINQ extension method
            // here.
            if (invitees == null || invitees.Count() == 0) {
                throw new Exception("invitees list cannot be empty");
            }
            Internal.Modules.Invites.InviteUsersRequest req = new Internal.Modules.Invites.InviteUsersRequest(inviter, invitees, TAG);
            req.Execute();
        }

        public static void TrackInvite(PBUser user, string tracking_code,
            string TAG = null)
        {
            if (string.IsNullOrEmpty(user.mode)) {
                throw new Exception("user mode cannot be empty");
            }
            if (string.IsNullOrEmpty(user.id)) {
                throw new Exception("user id cannot be empty");
            }
            if (string.IsNullOrEmpty(tracking_code)) {
                throw new Exception("invite tracking code cannot be empty");
            }
            Internal.Modules.Invites.InviteTrackRequest req = new Internal.Modules.Invites.InviteTrackRequest(user, tracking_code, TAG);
            req.Execute();
        }
        #endregion

        #region App Config API
        public static void FetchAppConfig(string TAG = null)
        {
            Internal.Modules.AppConfig.FetchAppConfigForAllKeysRequest req = new Internal.Modules.AppConfig.FetchAppConfigForAllKeysRequest(TAG);
            req.Execute();
        }

        /// <summary>
        /// A call with one positional string binds to the all-keys overload above, so that string
        /// is taken as the TAG. To reach this method, pass the key by name (key: ...) or together
        /// with a TAG.
        /// </summary>
        public static void FetchAppConfig(string key = null, string TAG = null)
        {
            if (string.IsNullOrEmpty(key)) {
                throw new Exception("config key cannot be empty");
            }
            Internal.Modules.AppConfig.FetchAppConfigForKeyRequest req = new Internal.Modules.AppConfig.FetchAppConfigForKeyRequest(key, TAG);
            req.Execute();
        }
        #endregion

        #region Rewards API
        public static void GetRewards(PBUser user, string reward_activity_name, string reward_activity_field,
            string reward_activity_value, IDictionary<string, string> extra_data = null, string TAG = null)
        {
            PBRewardActivity activity = new PBRewardActivity(user, reward_activity_name,
                reward_activity_field, reward_activity_value, extra_data);
            PBManager.GetRewards(activity, TAG);
        }

        public static void GetRewards(PBRewardActivity activity, string TAG = null)
        {
            // mode, id, activity name and activity field must be non-empty. activity_value and
            // extra_data are not checked.
            if (string.IsNullOrEmpty(activity.user.mode)) {
                throw new Exception("Activity user mode cannot be empty");
            }
            if (string.IsNullOrEmpty(activity.user.id)) {
                throw new Exception("Activity user id cannot be empty");
            }
            if (string.IsNullOrEmpty(activity.activity_name)) {
                throw new Exception("Activity name cannot be empty");
            }
            if (string.IsNullOrEmpty(activity.activity_field)) {
                throw new Exception("Activity field cannot be empty");
            }
            Internal.Modules.Rewards.FetchRewardsRequest req = new Internal.Modules.Rewards.FetchRewardsRequest(activity, TAG);
            req.Execute();
        }
        #endregion


        /// <summary>
        /// Starts the time request, then waits in a coroutine for BaseRequest.timerOutput to be
        /// filled. The coroutine parses that text as JSON into TimerCallback and stores the time in
        /// currTime.
        /// </summary>
        public void GetTimerFields()
        {
            Timer.GetCurrentTime();
            StartCoroutine(GetResultFromTimerCallback());
        }

        IEnumerator GetResultFromTimerCallback()
        {
            // Polls every frame and waits forever if no response ever arrives.
            yield return new WaitUntil(() => !string.IsNullOrEmpty(BaseRequest.timerOutput));
            TimerCallback tcb = JsonUtility.FromJson<TimerCallback>(BaseRequest.timerOutput);
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read. That ends the coroutine before timerOutput is cleared.
            currTime = Convert.ToDateTime(tcb.time_str);
            BaseRequest.timerOutput = null;
        }

        /// <summary>
        /// Set only by GetResultFromTimerCallback. It holds a default DateTime until the first
        /// response is parsed.
        /// </summary>
        DateTime currTime;

        /// <summary>
        /// Overwrites the file rather than appending. The name is GAME_DATA.txt when isGameData is
        /// true, otherwise CITY&lt;index&gt;_DATA.txt; for example index "3" gives CITY3_DATA.txt
        /// under persistentDataPath. WriteLine adds a trailing newline.
        /// </summary>
        public void WriteDataIntoText(string fileData, string index, bool isGameData)
        {
            string filePath = string.Empty;
            if (isGameData)
                filePath = Application.persistentDataPath + "/GAME_DATA.txt";
            else
                filePath = Application.persistentDataPath + "/CITY" + index + "_DATA.txt";
            StreamWriter sw = new StreamWriter(filePath);
            sw.WriteLine(fileData);

            sw.Close();
        }

        public static string gameData = "";

        /// <summary>
        /// Returns an empty string when the file does not exist, so callers cannot tell a missing
        /// file from an empty one.
        /// </summary>
        public static string ReadGameData(string fileName)
        {
            string result = string.Empty;
            if (File.Exists(fileName))
                result = File.ReadAllText(fileName);
            return result;
        }

        public static string appDataAsStr = "";
        public static bool isUpdatingAppData = false;
        /// <summary>
        /// HandleOnStateRetrieved sets this. Once it is true, HandleOnLoginSucceeded returns before
        /// fetching or resetting.
        /// </summary>
        public static bool FetchAppData = false;

        /// <summary>
        /// Serializes one save object with BinaryFormatter and stores it in appData without sending
        /// it. The key "appData" selects the game data and the GAME_DATA entry; any other key
        /// selects a city and CITY&lt;cityIndex&gt;_DATA. Callers send the result afterwards
        /// through PostAllKeyDictionaryToCloud.
        /// </summary>
        public void PostAppData(string key, string cityIndex)
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            if (key.Equals("appData"))
            {
                bf.Serialize(ms, GoogleCloudSave.instance.gameData.pBGameData);
            }
            else
            {
                // int.Parse throws on a non-numeric cityIndex. Cities below 12 use one save type
                // and "12" and above the other, the same split DeserializeCloudCityData uses.
                if (int.Parse(cityIndex) < 12)
                {
                    bf.Serialize(ms, GameData.instance.city);
                }
                else
                {
                    bf.Serialize(ms, GameData.instance.saveCityAfterBubbleTeaForPB);
                }

            }
            byte[] data = ms.ToArray();

            int fileLength = data.Length;

            // Each byte becomes its decimal text, joined by '|'. For example bytes 0, 1, 255 give
            // "0|1|255". DeserializeData and DeserializeCloudCityData split on '|' and convert the
            // parts back.
            StringBuilder result = new StringBuilder(string.Empty);
            for (int a = 0; a < fileLength; a++)
            {
                byte byteData = (byte)data[a];
                result.Append(byteData);

                // No separator follows the last byte, so splitting yields exactly one part per
                // byte.
                if (a < fileLength - 1)
                    result.Append("|");
            }
            ServerData = result.ToString();

            ms.Dispose();

            if (key.Equals("appData"))
            {
                if (appData.ContainsKey("GAME_DATA"))
                    appData["GAME_DATA"] = ServerData;
                else
                    appData.Add("GAME_DATA", ServerData);
            }
            else
            {
                if (appData.ContainsKey("CITY" + cityIndex + "_DATA"))
                    appData["CITY" + cityIndex + "_DATA"] = ServerData;
                else
                    appData.Add("CITY" + cityIndex + "_DATA", ServerData);
            }
        }

        /// <summary>
        /// Copies the converter's live state into partybusData as strings and bools and stores its
        /// JsonUtility form under PARTY_BUS_DATA. It then sends the whole of appData, so any other
        /// pending keys go along. ParseData reverses this with int.Parse and Convert.ToDateTime.
        /// </summary>
        public void SavePartyBusData()
        {
            CoinToGemConverter.partybusData.isCooldownTimerActive = CoinToGemConverter.IsCoolDownPeriodOn;
            CoinToGemConverter.partybusData.isRewardClaimed = CoinToGemConverter.CanClaimConvertedReward;
            // DateTime.ToString uses the current culture, and ParseData reads the value back with
            // Convert.ToDateTime, so the two must agree on format.
            CoinToGemConverter.partybusData.startTime = CoinToGemConverter.ConverterTimerStaredTime.ToString();
            CoinToGemConverter.partybusData.busLevel = Global.partyBusLevel.ToString();
            CoinToGemConverter.partybusData.noOfParticipates = Global.noOfPartyBusFunded.ToString();
            CoinToGemConverter.partybusData.noOfClaims = Global.noOfPartyBusRewared.ToString();
            string jsonString = JsonUtility.ToJson(CoinToGemConverter.partybusData);
            if (appData.ContainsKey("PARTY_BUS_DATA"))
                appData["PARTY_BUS_DATA"] = jsonString;
            else
                appData.Add("PARTY_BUS_DATA", jsonString);
            PostAllKeyDictionaryToCloud();
        }        

        /// <summary>
        /// Stores the offer purchase count the same way under OFFER_COUNT. ParseData falls back to
        /// 0 when this entry cannot be parsed.
        /// </summary>
        public void SaveOfferCountData()
        {
            OfferCount offerCount = new OfferCount()
            {
                uniqueId = "OFFER_COUNT",
                count = InAppPurchaseScript.OfferBuyCount
            };
            string jsonString = JsonUtility.ToJson(offerCount);
            if (appData.ContainsKey("OFFER_COUNT"))
                appData["OFFER_COUNT"] = jsonString;
            else
                appData.Add("OFFER_COUNT", jsonString);

            PostAllKeyDictionaryToCloud();
        }

        /// <summary>
        /// Sends every pending key in appData as one batch. Nothing is sent once isPBError is set,
        /// while maintenance is skipped, or without a user. In those cases appData keeps its
        /// entries until a later successful save clears them.
        /// </summary>
        public void PostAllKeyDictionaryToCloud()
        {
            if (isPBError)
                return;

            if (Global.skipMaintenance)
                return;

            if (User != null)
            {
                saveDataCalled = true;
                User.UpdateAppState(states: appData, version: "latest");
            }
        }

        /// <summary>
        /// Maps the login mode to the profile attribute to search by: "guest" searches deviceID and
        /// every other mode fbid. For example CheckProfileExists("fb", id) sends {fbid: id}. The
        /// mode as passed is stored first so the search handlers know which branch to take.
        /// </summary>
        public void CheckProfileExists(string mode, string id)
        {
            userModeCheckedFor = mode;
            if (mode.Equals("guest"))
                mode = "deviceID";
            else
                mode = "fbid";
            // queries is a field reused for every search, so it is cleared before its single key
            // is added.
            queries.Clear();
            queries.Add(mode, id);
            PBUser.Search(queries: queries);
        }

        Dictionary<string, string> queries = new Dictionary<string, string>();

        /// <summary>
        /// Starts a fresh timeout and shows the loading UI when a ServerDataHandler exists. It then
        /// waits until User is set and logs in. When maintenance is skipped, no login is sent and
        /// the next scene loads instead.
        /// </summary>
        public IEnumerator CallLogin()
        {            
            // The timeout starts before the wait, so any time spent waiting for User counts toward
            // pBServerMaxTimeOut.
            coroutine = CheckPBServerTimeOut();
            StartCoroutine(coroutine);
            // Appends a progress marker to a trace string kept by ServerDataHandler.
            ServerDataHandler.miveRiaFlowReach += "Pb Login";
            if (ServerDataHandler.instance != null)
            {
                ServerDataHandler.instance.loadingAnimatorObject.SetActive(true);
                ServerDataHandler.instance.loadingTipsObject.SetActive(true);
                ServerDataHandler.instance.facebookButtonParent.SetActive(false);
            }

            yield return new WaitUntil(() => User != null);
            if (!Global.skipMaintenance)
                User.Login();
            else
            {
                if (ServerDataHandler.instance != null)
                {
                    ServerDataHandler.instance.LoadNextScene();
                }
            }
        }

        /// <summary>
        /// Requests the latest state unless maintenance is skipped, then starts a timeout.
        /// HandleOnStateRetrieved or HandleOnStateRetrievalFailed stops that timeout.
        /// </summary>
        public void GetAppData()
        {
            if (!Global.skipMaintenance)
                User.FetchAppState(version: "latest");

            // Runs even when maintenance is skipped and does not wait for the fetch to finish.
            Global.LoadCityDetails();

            coroutine = CheckPBServerTimeOut();
            StartCoroutine(coroutine);
        }

        /// <summary>
        /// Walks the fetched entries in several passes. The first pass handles CUSTOMER_SUPPORT
        /// messages and finds the first non-empty GAME_DATA. PARTY_BUS_DATA and OFFER_COUNT are
        /// parsed in separate try blocks, then the game data is deserialized. If local and cloud
        /// data differ, it waits for the player's choice before continuing; with no game data it
        /// only advances Splash.
        /// </summary>
        public IEnumerator ParseData()
        {
            int indexOfGameData = -1;
            string rawData = string.Empty;
            for (int a = 0; a < appStateSavedInCloud.entries.Count; a++)
            {
                if (appStateSavedInCloud.entries[a].key.Equals("CUSTOMER_SUPPORT"))
                {
                    // A value of "empty" is the placeholder written by ClearCustomerSupportData
                    // and by the reset methods, and it is skipped.
                    if (appStateSavedInCloud.entries[a].value.ToString() != "empty")
                    {
                        rawData += appStateSavedInCloud.entries[a].value;
                        // The text decrypted by AESEncryption.DecryptString is appended to
                        // Global.FirebaseMessage, wrapped as "PUSH|...|".
                        Global.FirebaseMessage += "PUSH|" + AESEncryption.DecryptString(rawData) + "|";
                    }
                }

                if (appStateSavedInCloud.entries[a].key.Equals("GAME_DATA"))
                    if (appStateSavedInCloud.entries[a].value.ToString() != "empty")
                    {
                        indexOfGameData = a;
                        // The break ends the first pass at the first non-empty GAME_DATA, so a
                        // CUSTOMER_SUPPORT entry after it is not read.
                        break;
                    }
            }

            #region Parsing PartyBus Data
            // Any parse error is swallowed, and fields assigned before the failing step keep their
            // new values. For example, a bad startTime leaves the level and count values already
            // set.
            try
            {
                for (int a = 0; a < appStateSavedInCloud.entries.Count; a++)
                {
                    if (appStateSavedInCloud.entries[a].key.Equals("PARTY_BUS_DATA"))
                    {
                        string result = appStateSavedInCloud.entries[a].value.ToString();
                        CoinToGemConverter.partybusData = JsonUtility.FromJson<PartyBusData>(result);

                        Global.partyBusLevel = int.Parse(CoinToGemConverter.partybusData.busLevel);
                        Global.noOfPartyBusFunded = int.Parse(CoinToGemConverter.partybusData.noOfParticipates);
                        Global.noOfPartyBusRewared = int.Parse(CoinToGemConverter.partybusData.noOfClaims);

                        CoinToGemConverter.ConverterTimerStaredTime = Convert.ToDateTime(CoinToGemConverter.partybusData.startTime);
                        CoinToGemConverter.IsCoolDownPeriodOn = CoinToGemConverter.partybusData.isCooldownTimerActive;
                        CoinToGemConverter.CanClaimConvertedReward = CoinToGemConverter.partybusData.isRewardClaimed;

                        // A default DateTime means no timer has started, and ResetDataForGuest
                        // writes exactly that value. The end time is computed only for a real
                        // start. The cooldown hours come from the party bus config at the current
                        // level, so that level must be a valid index.
                        if (!CoinToGemConverter.ConverterTimerStaredTime.Equals(new DateTime()))
                            CoinToGemConverter.ConverterTimerEndTime = CoinToGemConverter.ConverterTimerStaredTime.AddHours(SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].coolDownTimeInHours);

                        // Any funded bus marks party bus onboarding as done.
                        if (Global.noOfPartyBusFunded > 0)
                        {
                            CoinToGemConverter.IsGoingFirstTime = false;
                            Global.IsPartyBusOnBoardingDone = true;
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            #endregion

            #region Parsing Offer Count Data
            try
            {
                for (int a = 0; a < appStateSavedInCloud.entries.Count; a++)
                {
                    if (appStateSavedInCloud.entries[a].key.Equals("OFFER_COUNT"))
                    {
                        string result = appStateSavedInCloud.entries[a].value.ToString();
                        OfferCount offerCount = JsonUtility.FromJson<OfferCount>(result);
                        InAppPurchaseScript.OfferBuyCount = offerCount.count;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // A missing OFFER_COUNT entry leaves the count unchanged; only a parse failure
                // resets it to 0.
                InAppPurchaseScript.OfferBuyCount = 0;
            }
            #endregion

            // DeserializeData updates isLocalDataDifferent through CheckDataConflictForPB or
            // SetDataConflictPopUpForPB. When neither runs, for example when deserialization
            // throws, it keeps its earlier value.
            if (indexOfGameData != -1)
            {
                DeserializeData(appStateSavedInCloud.entries[indexOfGameData].value.ToString());
                if (isLocalDataDifferent)
                {
                    if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    {
                        // Waits until the player applies a choice on the conflict popup; the next
                        // scene loads only after that.
                        yield return new WaitUntil(() => GoogleCloudSave.instance.OnClickApplyCalled == true);
                        if (ServerDataHandler.instance != null)
                            ServerDataHandler.instance.LoadNextScene();
                    }
                    else
                    {
                        yield return new WaitUntil(() => MenuSystem.instance.OnClickApplyCalled == true);
                        // Any option other than 2 reloads MainMenu.
                        if (MenuSystem.instance.syncOptionChosen != 2)
                            SceneManager.LoadScene("MainMenu");
                    }
                }
            }
            else
            {
                if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    if (ServerDataHandler.instance != null)
                        ServerDataHandler.instance.LoadNextScene();
            }
        }

        /// <summary>
        /// Applies each fetched CITYn_DATA entry, for n from 0 to 23. A non-empty value is
        /// deserialized into that city; an "empty" value resets the city's upgrade levels and
        /// missions instead. Upgrade levels are saved once, at the end.
        /// </summary>
        public void ParseCityData()
        {
            for (int a = 0; a < appStateSavedInCloud.entries.Count; a++)
            {
                // Keys outside CITY0_DATA..CITY23_DATA, such as GAME_DATA, match no case and are
                // skipped on both branches.
                if (appStateSavedInCloud.entries[a].value.ToString() != "empty")
                {
                    switch (appStateSavedInCloud.entries[a].key)
                    {
                        case "CITY0_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 0);
                            break;
                        case "CITY1_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 1);
                            break;
                        case "CITY2_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 2);
                            break;
                        case "CITY3_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 3);
                            break;
                        case "CITY4_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 4);
                            break;
                        case "CITY5_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 5);
                            break;
                        case "CITY6_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 6);
                            break;
                        case "CITY7_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 7);
                            break;
                        case "CITY8_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 8);
                            break;
                        case "CITY9_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 9);
                            break;
                        case "CITY10_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 10);
                            break;
                        case "CITY11_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 11);
                            break;
                        case "CITY12_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 12);
                            break;
                        case "CITY13_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 13);
                            break;
                        case "CITY14_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 14);
                            break;
                        case "CITY15_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 15);
                            break;
                        case "CITY16_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 16);
                            break;
                        case "CITY17_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 17);
                            break;
                        case "CITY18_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 18);
                            break;
                        case "CITY19_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 19);
                            break;
                        case "CITY20_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 20);
                            break;
                        case "CITY21_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 21);
                            break;
                        case "CITY22_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 22);
                            break;
                        case "CITY23_DATA":
                            instance.DeserializeCloudCityData(appStateSavedInCloud.entries[a].value.ToString(), 23);
                            break;
                    }
                }
                else
                {
                    // City 0's levels live in their own flat arrays and in slot 0 of the per-city
                    // arrays, so it is reset here rather than through ResetCityData.
                    if (appStateSavedInCloud.entries[a].key.Equals("CITY0_DATA"))
                    {
                        for (int b = 0; b < UpgradeManager.ingredientUpgradeLevel.Length; b++)
                            UpgradeManager.ingredientUpgradeLevel[b] = 0;

                        for (int b = 0; b < UpgradeManager.applianceUpgradeLevel.Length; b++)
                            UpgradeManager.applianceUpgradeLevel[b] = 0;

                        for (int b = 0; b < UpgradeManager.productUpgradeLevel.Length; b++)
                            UpgradeManager.productUpgradeLevel[b] = 0;

                        for (int b = 0; b < UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade.Length; b++)
                        {
                            UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[b].upgradeLevel = 0;
                        }
                        for (int b = 0; b < UpgradeManager.productUpgradePerCity[0].productUpgrade.Length; b++)
                        {
                            UpgradeManager.productUpgradePerCity[0].productUpgrade[b].upgradeLevel = 0;
                        }
                        for (int b = 0; b < UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade.Length; b++)
                        {
                            UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[b].upgradeLevel = 0;
                        }

                        MissionSystemManager.ResetMissionsOfCity(0);
                    }
                    else
                    {
                        switch (appStateSavedInCloud.entries[a].key)
                        {
                            // For example, CITY5_DATA calls ResetCityData(4), which clears row 4
                            // of the new-city arrays and per-city slot 5, then resets the missions
                            // of city 5.
                            case "CITY1_DATA":
                                ResetCityData(0);
                                MissionSystemManager.ResetMissionsOfCity(1);
                                break;
                            case "CITY2_DATA":
                                ResetCityData(1);
                                MissionSystemManager.ResetMissionsOfCity(2);
                                break;
                            case "CITY3_DATA":
                                ResetCityData(2);
                                MissionSystemManager.ResetMissionsOfCity(3);
                                break;
                            case "CITY4_DATA":
                                ResetCityData(3);
                                MissionSystemManager.ResetMissionsOfCity(4);
                                break;
                            case "CITY5_DATA":
                                ResetCityData(4);
                                MissionSystemManager.ResetMissionsOfCity(5);
                                break;
                            case "CITY6_DATA":
                                ResetCityData(5);
                                MissionSystemManager.ResetMissionsOfCity(6);
                                break;
                            case "CITY7_DATA":
                                ResetCityData(6);
                                MissionSystemManager.ResetMissionsOfCity(7);
                                break;
                            case "CITY8_DATA":
                                ResetCityData(7);
                                MissionSystemManager.ResetMissionsOfCity(8);
                                break;
                            case "CITY9_DATA":
                                ResetCityData(8);
                                MissionSystemManager.ResetMissionsOfCity(9);
                                break;
                            case "CITY10_DATA":
                                ResetCityData(9);
                                MissionSystemManager.ResetMissionsOfCity(10);
                                break;
                            case "CITY11_DATA":
                                ResetCityData(10);
                                MissionSystemManager.ResetMissionsOfCity(11);
                                break;
                            case "CITY12_DATA":
                                ResetCityData(11);
                                MissionSystemManager.ResetMissionsOfCity(12);
                                break;
                            case "CITY13_DATA":
                                ResetCityData(12);
                                MissionSystemManager.ResetMissionsOfCity(13);
                                break;
                            case "CITY14_DATA":
                                ResetCityData(13);
                                MissionSystemManager.ResetMissionsOfCity(14);
                                break;
                            case "CITY15_DATA":
                                ResetCityData(14);
                                MissionSystemManager.ResetMissionsOfCity(15);
                                break;
                            case "CITY16_DATA":
                                ResetCityData(15);
                                MissionSystemManager.ResetMissionsOfCity(16);
                                break;
                            case "CITY17_DATA":
                                ResetCityData(16);
                                MissionSystemManager.ResetMissionsOfCity(17);
                                break;
                            case "CITY18_DATA":
                                ResetCityData(17);
                                MissionSystemManager.ResetMissionsOfCity(18);
                                break;
                            case "CITY19_DATA":
                                ResetCityData(18);
                                MissionSystemManager.ResetMissionsOfCity(19);
                                break;
                            case "CITY20_DATA":
                                ResetCityData(19);
                                MissionSystemManager.ResetMissionsOfCity(20);
                                break;
                            case "CITY21_DATA":
                                ResetCityData(20);
                                MissionSystemManager.ResetMissionsOfCity(21);
                                break;
                            case "CITY22_DATA":
                                ResetCityData(21);
                                MissionSystemManager.ResetMissionsOfCity(22);
                                break;
                            case "CITY23_DATA":
                                ResetCityData(22);
                                MissionSystemManager.ResetMissionsOfCity(23);
                                break;
                        }
                    }
                }
            }

            UpgradeManager.SaveUpgradeLevel();
            UpgradeManager.SaveObject();
        }

        /// <summary>
        /// cityIndex is a row of the new-city arrays, one less than the city number. The per-city
        /// arrays are indexed one higher, so cityIndex 0 clears slot 1. The fixed loops write
        /// columns 0 to 9, so each row needs at least 10 columns.
        /// </summary>
        private void ResetCityData(int cityIndex)
        {
            Debug.Log("City " + cityIndex + "\tData Reset");
            for (int a = 0; a < 10; a++)
                UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex, a] = 0;
            for (int a = 0; a < 10; a++)
                UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex, a] = 0;
            for (int a = 0; a < 10; a++)
                UpgradeManager.newCitiesProductUpgradeLevel[cityIndex, a] = 0;

            // Exterior upgrades below also lose their progress time, start date and remaining-time
            // text, not just their level.
            for (int a = 0; a < UpgradeManager.applianceUpgradePerCity[cityIndex + 1].applianceUpgrade.Length; a++)
            {
                UpgradeManager.applianceUpgradePerCity[cityIndex + 1].applianceUpgrade[a].upgradeLevel = 0;
            }
            for (int a = 0; a < UpgradeManager.productUpgradePerCity[cityIndex + 1].productUpgrade.Length; a++)
            {
                UpgradeManager.productUpgradePerCity[cityIndex + 1].productUpgrade[a].upgradeLevel = 0;
            }
            for (int a = 0; a < UpgradeManager.ingredientUpgardePerCity[cityIndex + 1].ingredientUpgrade.Length; a++)
            {
                UpgradeManager.ingredientUpgardePerCity[cityIndex + 1].ingredientUpgrade[a].upgradeLevel = 0;
            }
            for (int a = 0; a < UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade.Length; a++)
            {
                UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[a].upgradeLevel = 0;
                UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[a].timeProgress = 0.0f;
                UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[a].isUpgradeStarted = false;
                UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[a].startDate = string.Empty;
                UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[a].timeRemaining = string.Empty;
            }
        }

        /// <summary>
        /// Reverses PostAppData for one city: splits the '|' text, converts each part to a byte and
        /// deserializes with BinaryFormatter. Cities below 12 become SaveCityForPB and the rest
        /// SaveCityAfterBubbleTeaForPB, and the result is written to local storage. An empty string
        /// does nothing. A failure inside the try is swallowed after InitializeCity has already
        /// run.
        /// </summary>
        public void DeserializeCloudCityData(string result, int cityIndex)
        {
            if (!string.IsNullOrEmpty(result))
            {
                string[] parsedData = result.Split('|');

                byte[] data = new byte[parsedData.Length];
                for (int a = 0; a < parsedData.Length; a++)
                {
                    // Convert.ToByte throws on non-numeric text or values outside 0..255. This
                    // loop runs before the try block, so such an exception reaches the caller.
                    data[a] = Convert.ToByte(parsedData[a]);
                }

                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                ms.Write(data, 0, data.Length);
                ms.Position = 0;
                try
                {

                    GameData.instance.InitializeCity(cityIndex);
                    if (cityIndex < 12)
                    {
                        // The as cast yields null if the stream holds a different type, and that
                        // null is passed on to the local write.
                        GameData.instance.city = bf.Deserialize(ms) as SaveCityForPB;
                        GoogleCloudSave.instance.WriteCloudCityDataToLocal(GameData.instance.city, cityIndex);
                    }
                    else
                    {
                        GameData.instance.saveCityAfterBubbleTeaForPB = bf.Deserialize(ms) as SaveCityAfterBubbleTeaForPB;
                        GoogleCloudSave.instance.WriteCloudCityAfterBubbleTeaDataToLocal(GameData.instance.saveCityAfterBubbleTeaForPB, cityIndex);
                    }

                }
                catch (Exception e)
                {

                }
            }
        }
        /// <summary>
        /// Last game data read from the cloud. It is set to null before each deserialize so a
        /// failure does not leave the previous value in place.
        /// </summary>
        [HideInInspector]
        public PBGameData pBGameData;
        /// <summary>
        /// Rebuilds PBGameData from the pipe-separated string. If migration is already done, it
        /// goes straight to the conflict check. Otherwise, on Splash with an authenticated
        /// Social.localUser, it shows the conflict popup when data differs or loads the Google Play
        /// cloud save when it matches. Any failure sets isPBError and advances the scene.
        /// </summary>
        public void DeserializeData(string result)
        {
            if (!string.IsNullOrEmpty(result))
            {
                string[] parsedData = result.Split('|');

                byte[] data = new byte[parsedData.Length];
                for (int a = 0; a < parsedData.Length; a++)
                {
                    data[a] = Convert.ToByte(parsedData[a]);
                }

                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                // The binder from GoogleCloudSave resolves the type names read from the stream.
                bf.Binder = new GoogleCloudSave.CloudSaveBinder();
                ms.Write(data, 0, data.Length);
                ms.Position = 0;
                try
                {
                    pBGameData = null;
                    pBGameData = bf.Deserialize(ms) as PBGameData;
                    // Read before the branches, so it is updated even when a conflict popup
                    // follows.
                    Global.tempPurchasesDone = pBGameData.noOfPurchasesDonePB;

                    if (pBGameData.isDataMigrationDone)
                    {
                        CheckDataConflictForPB(pBGameData);
                    }
                    else
                    {
                        if (SceneManager.GetActiveScene().name.Equals("Splash") && Social.localUser.authenticated)
                        {
                            if (GoogleCloudSave.instance.IsLocalDataDifferent(pBGameData))
                                SetDataConflictPopUpForPB(pBGameData);
                            else
                                GooglePlayServices.instance.LoadCloudData();
                        }
                        else
                            CheckDataConflictForPB(pBGameData);
                    }
                }
                catch (Exception e)
                {
                    isPBError = true;
                    if (ServerDataHandler.instance != null)
                        ServerDataHandler.instance.LoadNextScene();
                }
                // Cleared after both success and failure, but only when the input was non-empty.
                BaseRequest.gameDataFetched = string.Empty;
            }
        }

        /// <summary>
        /// Compares the cloud data with local data. Different data opens the conflict popup and
        /// stops there. Matching data writes the cloud game and city data locally, then advances
        /// Splash or, outside Splash for Facebook users, checks the login reward. Without a fetched
        /// state it only advances Splash.
        /// </summary>
        public void CheckDataConflictForPB(PBGameData pBGameData)
        {
            if (appStateSavedInCloud != null)
            {
                isLocalDataDifferent = GoogleCloudSave.instance.IsLocalDataDifferent(pBGameData);
                if (isLocalDataDifferent)
                    SetDataConflictPopUpForPB(pBGameData);
                else
                {
                    GoogleCloudSave.instance.WriteCloudPBGameDataToLocal(pBGameData);
                    ParseCityData();
                    if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    {
                        if (ServerDataHandler.instance != null)
                            ServerDataHandler.instance.LoadNextScene();
                    }
                    else if (PBManager.User.mode.Equals("fb"))
                        FacebookManager.instance.CheckFBLoginReward();
                }
            }
            else
            {
                if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    if (ServerDataHandler.instance != null)
                        ServerDataHandler.instance.LoadNextScene();
            }
        }

        /// <summary>
        /// Sets isLocalDataDifferent so ParseData waits for the apply choice. Outside Splash the
        /// popup is the city-selection one; on Splash it is GoogleCloudSave's.
        /// </summary>
        private void SetDataConflictPopUpForPB(PBGameData pBGameData)
        {
            isLocalDataDifferent = true;
            if (!SceneManager.GetActiveScene().name.Equals("Splash"))
            {
                MenuSystem.instance.SetCloudSyncPopUpUIInCitySelection(pBGameData);
                MenuSystem.instance.resetSyncPopUp.transform.parent.gameObject.SetActive(true);
                MenuSystem.instance.resetSyncPopUp.SetActive(true);
            }
            else
            {
                GoogleCloudSave.instance.SetResetSyncPopUpForPB(pBGameData);
                GoogleCloudSave.instance.resetSyncPopUp.SetActive(true);
            }
        }

        /// <summary>
        /// Writes the device id with a "Del-" prefix into the profile's deviceid attribute and
        /// saves the profile. The stored value then differs from the plain id that
        /// CheckProfileExists searches for.
        /// </summary>
        public void UpdateProfileID()
        {
            string deviceID = "Del-" + PBManager.GetDeviceUniqueID();
            User.SetAttribute("deviceid", deviceID);
            User.UpdateProfile();
        }

        /// <summary>
        /// Replaces the pending keys with "empty" markers for GAME_DATA and for CITY0_DATA onward,
        /// one per element of Global.citiesUnlocked; 24 elements give CITY0..CITY23.
        /// SavePartyBusData adds party bus data and sends appData under its own checks. This method
        /// then sends appData again directly and empties the local copy of the fetched entries.
        /// </summary>
        public void ResetDataCompletely()
        {
            appData.Clear();
            appData.Add("GAME_DATA", "empty");
            // Add is safe here because Clear ran first and each index is added once.
            for (int a = 0; a < Global.citiesUnlocked.Length; a++)
                appData.Add("CITY" + a + "_DATA", "empty");
            SavePartyBusData();
            if (PBManager.User != null)
            {
                saveDataCalled = true;
                User.UpdateAppState(states: appData, version: "latest");
            }
            if (appStateSavedInCloud != null)
                appStateSavedInCloud.entries.Clear();
        }

        /// <summary>
        /// Writes "empty" for customer support, so ParseData skips that entry on the next read.
        /// </summary>
        public void ClearCustomerSupportData()
        {
            if (appData.ContainsKey("CUSTOMER_SUPPORT"))
                appData["CUSTOMER_SUPPORT"] = "empty";
            else
                appData.Add("CUSTOMER_SUPPORT", "empty");

            PostAllKeyDictionaryToCloud();
        }

        /// <summary>
        /// Runs when a guest cleanup is pending. It writes the same "empty" markers as
        /// ResetDataCompletely and zeroes the party bus start time, then sends the state. The
        /// resulting HandleOnStateUpdated logs the guest out, which continues the account switch.
        /// </summary>
        public void ResetDataForGuest()
        {
            saveDataCalled = true;
            appData.Clear();
            appData.Add("GAME_DATA", "empty");
            for (int a = 0; a < Global.citiesUnlocked.Length; a++)
                appData.Add("CITY" + a + "_DATA", "empty");
            // A default DateTime is the value ParseData treats as "no running timer".
            CoinToGemConverter.ConverterTimerStaredTime = new DateTime();
            SavePartyBusData();
            if (PBManager.User != null)
            {
                // A user whose mode is null is replaced by the device guest before the state is
                // sent.
                if (PBManager.User.mode == null)
                    PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
            }
            User.UpdateAppState(states: appData, version: "latest");
        }

        /// <summary>
        /// Counts the timeout ticks. Handlers zero it to give a new request a full window.
        /// </summary>
        float serverTimeoutTimer = 0;
        /// <summary>
        /// Counts once per second. When maintenance is skipped or an error is flagged, it stops the
        /// coroutine held in coroutine, which is this one unless a newer timeout has replaced the
        /// handle. Otherwise, once the count exceeds pBServerMaxTimeOut, it resets the count,
        /// stops, and shows the Splash error popup when a ServerDataHandler exists.
        /// </summary>
        private IEnumerator CheckPBServerTimeOut()
        {
            serverTimeoutTimer = 0;
            while (true)
            {
                if (Global.skipMaintenance || isPBError)
                    StopCoroutine(coroutine);
                else
                {
                    // Counts ticks rather than real time. With the default 30, the 31st tick trips
                    // the timeout, about 30 seconds after start, because the first tick runs
                    // immediately.
                    serverTimeoutTimer += 1;
                    if (serverTimeoutTimer > pBServerMaxTimeOut)
                    {
                        serverTimeoutTimer = 0;
                        StopCoroutine(coroutine);
                        if (SceneManager.GetActiveScene().name.Equals("Splash") && ServerDataHandler.instance != null)
                            ServerDataHandler.instance.ShowErrorPopUp();
                    }
                }
                yield return new WaitForSeconds(1.0f);
            }
        }

        /// <summary>
        /// Runs once, before the type is first used, and sets has_fb_sdk by scanning the loaded
        /// assemblies. An assembly whose full name contains "Facebook", or any type whose full name
        /// contains "Facebook.Unity", sets the flag and ends the scan. Only assemblies already
        /// loaded at that moment are seen, and GetTypes can throw ReflectionTypeLoadException.
        /// </summary>
        static PBManager()
        {

            System.Reflection.Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                if (assembly.FullName.Contains("Facebook"))
                {
                    //Contains Facebook.Unity
                    PBManager.has_fb_sdk = true;
                    break;
                }

                Type[] assemblyTypes = assembly.GetTypes();
                foreach (Type assemblyType in assemblyTypes)
                {
                    if (assemblyType.FullName.Contains("Facebook.Unity"))
                    {
                        //Contains Facebook.Unity
                        PBManager.has_fb_sdk = true;
                        // This break leaves only the inner loop; the check below it leaves the
                        // outer loop.
                        break;
                    }
                }
                if (has_fb_sdk)
                    break;
            }

            if(!has_fb_sdk)
            {
                Debug.LogWarning("FB SDK NOT FOUND !!!");
            }  

        }
    }
}
