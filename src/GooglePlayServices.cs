/*
 * Keeps one persistent component for Google Play Games sign-in, achievements, leaderboards and the
 * start of cloud loading. LogIn configures and activates the platform with saved games enabled
 * when online, then calls Init at the end of the frame. Init authenticates if needed, stores the
 * user id, opens any achievement or leaderboard view the player asked for and, on the Splash
 * scene, refreshes the FB UI. LoadCloudData starts a repeating timeout while GoogleCloudSave
 * loads, or falls back to PBManager's conflict check. Several flags persist in PlayerPrefs through
 * PlayerPrefsX; others are static fields shared with other classes.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using LitJson;
using Facebook.Unity;

public class GooglePlayServices : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake or by the first lookup through instance; later instances leave it
    /// unchanged but are still kept across scene loads.
    /// </summary>
    private static GooglePlayServices _instance;
    private bool achievementButtonClicked = false;
    private bool leaderboardButtonClicked = false;
    public static bool isiCloudInitComplete;
    public static bool isiCloudLoadingFail;
    public static float cloudLoadingMaxWaitingTime = 10;
    /// <summary>
    /// Counts GoogleCloudTimer ticks, not seconds; loading is abandoned when it reaches
    /// cloudLoadingMaxWaitingTime.
    /// </summary>
    public static float cloudLoadingTimer = 0;
    public static bool isLastCloudCalloutCompleted = false;
    public static bool isSignedInFromSplash = false;
    public static string cloudStatus = string.Empty;

    /// <summary>
    /// Falls back to a scene search when Awake has not run yet; the search returns null if no
    /// object has this component.
    /// </summary>
    public static GooglePlayServices instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GooglePlayServices>();
            }
            return _instance;
        }
    }

    public GooglePlayServices()
    {

    }

    public bool Authenticated
    {
        get
        {
            return Social.Active.localUser.authenticated;
        }
    }
    /// <summary>
    /// This and the flags below read and write PlayerPrefs on every access, so their values survive
    /// restarts.
    /// </summary>
    public static bool syncSuccessShown
    {
        get
        {
            return PlayerPrefsX.GetBool("syncSuccessShown", false);
        }
        set
        {
            PlayerPrefsX.SetBool("syncSuccessShown", value);
        }
    }

    public static bool isResetDone
    {
        get
        {
            return PlayerPrefsX.GetBool("isResetDone", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isResetDone", value);
        }
    }

    public static bool isLoadCalled
    {
        get
        {
            return PlayerPrefsX.GetBool("isLoadCalled", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isLoadCalled", value);
        }
    }
    public static bool isNoSyncClicked
    {
        get
        {
            return PlayerPrefsX.GetBool("isNoSyncClicked", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isNoSyncClicked", value);
        }
    }
    public static bool userClickNoSave
    {
        get
        {
            return PlayerPrefsX.GetBool("userClickNoSave", false);
        }
        set
        {
            PlayerPrefsX.SetBool("userClickNoSave", value);
        }
    }

    public static bool clickNoInternet
    {
        get
        {
            return PlayerPrefsX.GetBool("clickNoInternet", false);
        }
        set
        {
            PlayerPrefsX.SetBool("clickNoInternet", value);
        }
    }
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        DontDestroyOnLoad(gameObject);

    }

    /// <summary>
    /// Defaults to true when never stored, unlike the other persisted flags; SignOut clears it and
    /// each successful Init sets it again.
    /// </summary>
    public static bool checkAuthentication
    {
        get
        {
            return PlayerPrefsX.GetBool("checkAuthentication", true);
        }
        set
        {
            PlayerPrefsX.SetBool("checkAuthentication", value);
        }
    }
    void Start()
    {
    }
    #region Google+

    /// <summary>
    /// Performs the authentication
    /// </summary>
    public void LogIn()
    {
        // An already authenticated user skips platform setup and goes straight to Init.
        if (Authenticated == true)
        {
            StartCoroutine(DoInit());
            return;
        }

        // Offline, nothing happens here; ClickOnLogin plays the disabled tap sound in that case.
        if (MenuSystem.CheckInternetConnection())
        {
            PlayGamesPlatform.DebugLogEnabled = false;

            // Saved games must be enabled here for the Play Games saved-game client to be usable.
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
            PlayGamesPlatform.InitializeInstance(config);

            PlayGamesPlatform.Activate();
            GameData.instance.DefineSize();

            StartCoroutine(DoInit());
        }
    }
    IEnumerator DoInit()
    {
        // Defers Init to the end of the current frame, after activation.
        yield return new WaitForEndOfFrame();
        Init();
    }

    public void ClickOnLogin()
    {
        if (MenuSystem.CheckInternetConnection())
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            LogIn();
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        }
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        checkAuthentication = false;
    }

    public bool checkPlayerLoggedIn()
    {
        return PlayGamesPlatform.Instance.IsAuthenticated();
    }

    public void Init()
    {
        if (!Social.localUser.authenticated)
        {
            // Authentication completes asynchronously; on success the callback does the same work
            // as the branch below, and on failure it only refreshes the FB UI on Splash.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    checkAuthentication = true;
                    Global.userGPlayID = Social.localUser.id;

                    // Flags set by DisplayAchievement or DisplayLeaderboard open the requested
                    // view after sign-in; both are then cleared so a later sign-in opens nothing.
                    if (achievementButtonClicked)
                    {
                        ShowAchievementsUI();
                    }
                    if (leaderboardButtonClicked)
                    {
                        ShowLeaderboardUI();
                    }
                    achievementButtonClicked = false;
                    leaderboardButtonClicked = false;

                    if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    {
                        ServerDataHandler.instance.SetFBUI();
                        isSignedInFromSplash = true;
                    }
                    else
                    {
                        isSignedInFromSplash = false;
                    }
                }
                else
                {
                    if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    {
                        ServerDataHandler.instance.SetFBUI();
                    }
                }
            });
        }
        else
        {
            checkAuthentication = true;
            Global.userGPlayID = Social.localUser.id;

            if (achievementButtonClicked)
            {
                ShowAchievementsUI();
            }
            if (leaderboardButtonClicked)
            {
                ShowLeaderboardUI();
            }
            achievementButtonClicked = false;
            leaderboardButtonClicked = false;

            if (SceneManager.GetActiveScene().name.Equals("Splash"))
            {
                ServerDataHandler.instance.SetFBUI();
                isSignedInFromSplash = true;
            }
            else
            {
                isSignedInFromSplash = false;
            }
        }
    }

    /// <summary>
    /// Loads cloud data from MiveRia if GPlayServices Authentication or Player data is invalid.
    /// </summary>
    public void LoadCloudData()
    {
        // Marked on PBManager whichever branch runs next.
        Miveria.PBManager.instance.isGoogleCloudDataCalled = true;
        // Google cloud is tried only if no earlier attempt timed out and migration has not fired;
        // otherwise PB's own data goes straight to the conflict check.
        if (!isiCloudLoadingFail && !Miveria.PBManager.IsMigrationDoneEventCalled)
        {
            if (MenuSystem.CheckInternetConnection() && Social.localUser.authenticated) {
                cloudStatus = "GoogleCloudTimer Start";
                // First tick after 1 s, then every 10 s; starting from 0 with the default limit of
                // 10, the tenth tick at about 91 s ends loading.
                InvokeRepeating("GoogleCloudTimer", 1f, 10f);
                GoogleCloudSave.instance.OnClickLoadDataButton();
            }
            else {
                // Offline or signed out, isGoogleError is set before falling back to PB data.
                GoogleCloudSave.isGoogleError = true;
                Miveria.PBManager.instance.CheckDataConflictForPB(Miveria.PBManager.instance.pBGameData);
            }
        }
        else
        {
            Miveria.PBManager.instance.CheckDataConflictForPB(Miveria.PBManager.instance.pBGameData);
        }
    }
    public void ReloadScene()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        CitySelectionState.instance.syncSuccess.SetActive(false);
        CitySelectionState.instance.loginPopup.SetActive(false);
        CitySelectionState.instance.loadingScreen.SetActive(true);
        // Runs the sync 0.5 s after the loading screen is shown.
        Invoke("Sync", 0.5f);
    }

    private void Sync()
    {
        GoogleCloudSave.instance.SyncData();
    }

    public void OnClickCloseSync()
    {
        // Stored in PlayerPrefs, so the choice survives restarts.
        isNoSyncClicked = true;
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        CitySelectionState.instance.syncSuccess.SetActive(false);
        CitySelectionState.instance.loginPopup.SetActive(false);
        CitySelectionState.instance.loadingScreen.SetActive(false);
    }

    #endregion

    public void ReportAchievement(string id)
    {
        if (Social.localUser.authenticated)
        {
            // 100.0 reports the achievement as fully complete; the callback result is not acted
            // on.
            Social.ReportProgress(id, 100.0, (bool success) =>
            {
                if (success)
                {
                }
            });
        }
    }

    public void ReportScore(int score, string leaderboardID)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardID, (bool success) =>
            {
                if (success)
                {

                }
            });
        }
    }

    void ShowAchievementsUI()
    {
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.gPlay_missions_and_achievements_shown);
        Social.ShowAchievementsUI();
    }

    void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }

    public void DisplayAchievement()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (MenuSystem.CheckInternetConnection() == false)
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
        else {
            achievementButtonClicked = true;
            leaderboardButtonClicked = false;
            Global.invokedFromState = "CitySelectionScreen";
            // Init signs in if needed and then opens the view chosen by the flags set just above.
            Invoke("Init", 0.15f);
        }
    }

    public void DisplayLeaderboard()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (MenuSystem.CheckInternetConnection() == false)
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
        else
        {
            achievementButtonClicked = false;
            leaderboardButtonClicked = true;
            Invoke("Init", 0.15f);
        }
    }

    void GoogleCloudTimer() {
        // An inactive object cancels the timer without marking loading as failed.
        if (gameObject.activeSelf)
        {
            if (gameObject != null)
            {
                // The counter is static and nothing in this class resets it, so
                // RestartGoogleCloudTimer continues from the current count.
                cloudLoadingTimer++;
                if (cloudLoadingTimer >= cloudLoadingMaxWaitingTime)
                {
                    CancelInvoke("GoogleCloudTimer");
                    StopLoadingGoogleCloud();
                }
            }
            else {
                CancelInvoke("GoogleCloudTimer");
            }
        }
        else
        {
            CancelInvoke("GoogleCloudTimer");
        }

    }

    public void RestartGoogleCloudTimer() {
        // Same schedule as in LoadCloudData: first tick after 1 s, then every 10 s.
        InvokeRepeating("GoogleCloudTimer", 1f, 10f);
    }

    public void CancelGoogleCloudTimer() {
        CancelInvoke("GoogleCloudTimer");
    }

    void StopLoadingGoogleCloud()
    {
        // Setting isiCloudLoadingFail makes later LoadCloudData calls skip Google cloud; if the
        // last cloud callout has not completed, the game moves on to the next scene.
        isiCloudLoadingFail = true;
        if (!isLastCloudCalloutCompleted && ServerDataHandler.instance != null) {
            ServerDataHandler.instance.LoadNextScene();
        }
    }
}
