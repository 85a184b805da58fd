using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using Miveria;
using AssemblyCSharp;
using ConfigCSharp;
using AdAssemblyCSharp;

// The Splash controller: loads the game-balance config, syncs the server clock, signs in to
// Google Play, logs in to the Miveria backend and then opens the next scene.
public class ServerDataHandler : MonoBehaviour {

    public static ServerDataHandler instance;

    // Progress markers of the config load ("EXEC" marks a caught exception), and of the Miveria flow.
    public static string reachedCounter = string.Empty;
    public static string miveRiaFlowReach = string.Empty;
    public static float progressCounter;

    // Number of times the game has been started on this device.
    public static int gameSession;

    public static bool isPermissionGranted;

    // A fresh player is sent to the demo level (City1) before the city map.
    public static bool OpenDemoLevel {
        get { return PlayerPrefsX.GetBool("OpenDemoLevel", false); }
        set { PlayerPrefsX.SetBool("OpenDemoLevel", value); }
    }

    public int applicationCurrentVersionCode = 1;
    public string buildVersionNumber;

    public SoundManagerForSplash soundManagerForSplash;

    public GameObject loadingAnimatorObject;
    public GameObject loadingTipsObject;
    public GameObject facebookButtonParent;
    public GameObject multipleDeviceOnlinePopUp;
    public GameObject errorPopUp;
    public GameObject updatePopUp;
    public GameObject notificationPopUp;
    public Text notificationTitleText;
    public Text notificationText;

    Constant constant = new Constant();
    bool isFBUISet = false;
    bool isNextSceneLoading = false;

    void Awake() {
        instance = this;
        buildVersionNumber = Application.version;

        gameSession = PlayerPrefs.GetInt("gameSession", 0) + 1;
        PlayerPrefs.SetInt("gameSession", gameSession);
    }

    IEnumerator Start() {
        yield return StartCoroutine(GetGameDataFromServer());
        StartCoroutine(GetAdDataFromServer());

        SessionHandler.instance.GetServerTime();

        // The Google Play sign-in callback calls SetFBUI on this scene, signed in or not. A player who signed out in the
        // settings stays signed out.
        if (MenuSystem.CheckInternetConnection() && GooglePlayServices.checkAuthentication) {
            GooglePlayServices.instance.LogIn();
        }
        else {
            SetFBUI();
        }
    }

    // The config storage service: configServerUrl/<db>/<collection>/<doc id> answers the document itself.
    public static string configServerUrl;

    string GetDocumentUrl(string docId) {
        if (string.IsNullOrEmpty(configServerUrl)) {
            return string.Empty;
        }
        return configServerUrl.TrimEnd('/') + "/" + constant.dbName + "/" + constant.collectionName + "/" + docId;
    }

    IEnumerator GetGameDataFromServer() {
        ConfigResponse configResponse = new ConfigResponse();
        reachedCounter += "1 ";
        string url = GetDocumentUrl(constant.configDocId);
        if (string.IsNullOrEmpty(url) || !MenuSystem.CheckInternetConnection()) {
            configResponse.OnException(new Exception("Config server not reachable"));
            yield break;
        }

        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        reachedCounter += "2 ";
        if (www.isNetworkError || www.isHttpError) {
            string error = www.error;
            www.Dispose();
            configResponse.OnException(new Exception(error));
        }
        else {
            configResponse.OnSuccess(www.downloadHandler.text);
            www.Dispose();
            configResponse.WriteDataIntoText(configResponse.getResult());
        }
    }

    IEnumerator GetAdDataFromServer() {
        AdConfigResponse adConfigResponse = new AdConfigResponse();
        string url = GetDocumentUrl(constant.adConfigDocId);
        if (string.IsNullOrEmpty(url) || !MenuSystem.CheckInternetConnection()) {
            adConfigResponse.OnException(new Exception("Config server not reachable"));
            yield break;
        }

        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError) {
            string error = www.error;
            www.Dispose();
            adConfigResponse.OnException(new Exception(error));
        }
        else {
            adConfigResponse.OnSuccess(www.downloadHandler.text);
            www.Dispose();
            adConfigResponse.WriteAdDataIntoText(adConfigResponse.getResult());
        }
    }

    // The last config saved on this device, or on a first start the copy shipped in Resources.
    public void CallLoadOfflineGameData() {
        ConfigResponse configResponse = new ConfigResponse();
        if (IsFileExists("ServerData")) {
            configResponse.ReadDataFromText();
            return;
        }
        TextAsset offlineGameData = Resources.Load("ServerData") as TextAsset;
        if (offlineGameData == null) {
            Debug.LogError("ServerData not found in Resources");
            return;
        }
        configResponse.WriteDataIntoText(offlineGameData.text);
    }

    public void CallLoadOfflineAdConfig() {
        AdConfigResponse adConfigResponse = new AdConfigResponse();
        adConfigResponse.ReadDataFromText();
    }

    public bool IsFileExists(string fileName) {
        return File.Exists(Application.persistentDataPath + "/" + fileName + ".txt");
    }

    // Shows whether Facebook is connected, then logs in to Miveria with the Facebook profile or,
    // without one, the guest profile of this device.
    public void SetFBUI() {
        if (isFBUISet) {
            return;
        }
        isFBUISet = true;

        if (FB.IsLoggedIn) {
            FacebookManager.userId = AccessToken.CurrentAccessToken.UserId;
            PBManager.User = new PBUser("fb", FacebookManager.userId);
        }
        else {
            PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
        }
        facebookButtonParent.SetActive(!FB.IsLoggedIn);

        if (MenuSystem.CheckInternetConnection()) {
            PBManager.instance.StartCoroutine(PBManager.instance.CallLogin());
        }
        else {
            LoadNextScene();
        }
    }

    public void LoadNextScene() {
        // PBManager, the cloud save and their timeouts may each end the Splash flow; the scene is
        // loaded once.
        if (isNextSceneLoading) {
            return;
        }
        isNextSceneLoading = true;

        if (OpenDemoLevel) {
            Global.isGamePlayState = true;
            MenuSystem.isBackDisabled = true;
            SceneManager.LoadScene("City1");
        }
        else {
            SceneManager.LoadScene("MainMenu");
        }
    }

    public void ShowErrorPopUp() {
        loadingAnimatorObject.SetActive(false);
        loadingTipsObject.SetActive(false);
        errorPopUp.SetActive(true);
    }

    // The game goes on without the backend: nothing is saved to the cloud this session.
    public void OnClickErrorPopUpOk() {
        soundManagerForSplash.PlayTapSound();
        errorPopUp.SetActive(false);
        PBManager.isPBError = true;
        LoadNextScene();
    }

    public void DisplayNotificationPopUp(bool isShow, string title, string message) {
        loadingAnimatorObject.SetActive(!isShow);
        loadingTipsObject.SetActive(!isShow);
        notificationTitleText.text = title;
        notificationText.text = message;
        notificationPopUp.SetActive(isShow);
    }

    public void ShowUpdatePopUp() {
        updatePopUp.SetActive(true);
    }

    public void DisableUpdatePopUp() {
        updatePopUp.SetActive(false);
    }
}
