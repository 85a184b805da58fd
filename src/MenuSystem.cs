using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

// The state machine of the MainMenu and City scenes. It sits on the same GameObject as every
// MenuState and switches between them; the cloud transition covers the screen while it does.
public class MenuSystem : MonoBehaviour
{
    public static MenuSystem instance;

    // While set, taps that would start another transition are ignored.
    public static bool isBackDisabled;
    // Seconds of play since the menu came up.
    public static float gameTimer;

    // X of the daily-reward line on the HUD, left-to-right and Arabic.
    public static float nextRewardTextPos, nextRewardCoinTextPos, nextRewardGemTextPos, nextRewardCoinPos, nextRewardGemPos;
    public static float nextRewardTextPosArabic, nextRewardCoinTextPosArabic, nextRewardGemTextPosArabic, nextRewardCoinPosArabic, nextRewardGemPosArabic;

    public GameObject nextRewardTextPosition;
    public GameObject nextRewardCoinTextPosition;
    public GameObject nextRewardGemTextPosition;
    public GameObject nextRewardCoinPosition;
    public GameObject nextRewardGemPosition;

    public GameObject cloudObject;
    public GameObject loadingObj;
    public GameObject tipsObj;
    // How long the cloud takes to cover the screen, and to clear it after the state changed.
    public float cloudInTime = 0.5f;
    public float cloudOutTime = 0.5f;

    // The cloud-save conflict popup of the menu scenes (the Splash scene has GoogleCloudSave's).
    public GameObject resetSyncPopUp;
    public GameObject dataSyncInProgressPopUp;
    public ResetData mobileData;
    public ResetData cloudData;
    // 1 keeps the cloud data, 2 the device data.
    public int syncOptionChosen = -1;
    public bool OnClickApplyCalled;
    PBGameData dataFromCloud;

    MenuState[] states;
    MenuState currentState;
    StateID currentStateID;
    bool isStateTransitionPending;

    public MenuState CurrentState
    {
        get { return currentState; }
    }

    public StateID CurrentStateID
    {
        get { return currentStateID; }
    }

    void Awake()
    {
        instance = this;
        currentStateID = FirstStateID();
        if (currentStateID != StateID.InGameState)
        {
            // The menu opens uncovered; a City scene keeps the flag its loader set.
            isBackDisabled = false;
        }

        nextRewardTextPos = nextRewardTextPosition.transform.localPosition.x;
        nextRewardCoinTextPos = nextRewardCoinTextPosition.transform.localPosition.x;
        nextRewardGemTextPos = nextRewardGemTextPosition.transform.localPosition.x;
        nextRewardCoinPos = nextRewardCoinPosition.transform.localPosition.x;
        nextRewardGemPos = nextRewardGemPosition.transform.localPosition.x;
        nextRewardTextPosArabic = -nextRewardTextPos;
        nextRewardCoinTextPosArabic = -nextRewardCoinTextPos;
        nextRewardGemTextPosArabic = -nextRewardGemTextPos;
        nextRewardCoinPosArabic = -nextRewardCoinPos;
        nextRewardGemPosArabic = -nextRewardGemPos;
    }

    // A City scene starts in gameplay; the menu starts on the level selection when a level was
    // left for it, else on the city map.
    StateID FirstStateID()
    {
        if (SceneManager.GetActiveScene().name.StartsWith("City"))
        {
            return StateID.InGameState;
        }
        if (Global.loadLevelSelectionScreen)
        {
            return StateID.LevelSelectionState;
        }
        return StateID.CitySelectionState;
    }

    void Start()
    {
        // Every state has set its stateID in its own Awake by now.
        states = GetComponents<MenuState>();
        changeState(currentStateID);
    }

    void Update()
    {
        gameTimer += Time.unscaledDeltaTime;
    }

    MenuState StateOf(StateID id)
    {
        for (int i = 0; i < states.Length; i++)
        {
            if (states[i] != null && states[i].stateID == id)
            {
                return states[i];
            }
        }
        return null;
    }

    // With recordBackState the new state's backID becomes the state it was entered from; without
    // it the new state keeps the backID it had, as when going back to it.
    public void changeState(StateID newStateID, bool recordBackState = false)
    {
        MenuState newState = StateOf(newStateID);
        MenuState oldState = currentState;
        if (oldState != null)
        {
            oldState.OnExit();
            if (recordBackState)
            {
                newState.backID = currentStateID;
            }
        }
        currentState = newState;
        currentStateID = newStateID;
        Debug.Log("MenuSystem: state " + newStateID);
        newState.OnEnter();
    }

    // The cloud comes in, the state named by the Global.load... flags is entered behind it, then
    // the cloud clears. The cloud's animation events may call StartStateTransition too; it acts
    // once per transition.
    public void CloudStateTransition(CloudStateID cloudState)
    {
        isBackDisabled = true;
        isStateTransitionPending = true;
        cloudObject.transform.parent.gameObject.SetActive(true);
        cloudObject.SetActive(true);
        StartCoroutine(CloudTransition());
    }

    IEnumerator CloudTransition()
    {
        yield return new WaitForSecondsRealtime(cloudInTime);
        StartStateTransition();
        if (Global.loadLevelResetScreen)
        {
            // The reset loads another scene under the cloud.
            yield break;
        }
        yield return new WaitForSecondsRealtime(cloudOutTime);
        cloudObject.transform.parent.gameObject.SetActive(false);
        cloudObject.SetActive(false);
        isBackDisabled = false;
    }

    public void StartStateTransition()
    {
        if (!isStateTransitionPending)
        {
            return;
        }
        isStateTransitionPending = false;
        if (Global.loadLevelResetScreen)
        {
            return;
        }
        if (Global.loadLevelSelectionScreen)
        {
            changeState(StateID.LevelSelectionState, true);
        }
        else if (Global.loadInteriorUpgradeScreen)
        {
            changeState(StateID.UpgradeMenuState, true);
        }
        else if (Global.loadExteriorUpgradeScreen)
        {
            changeState(StateID.ExteriorUpgradeState, true);
        }
        else if (Global.loadCitySelectionState)
        {
            changeState(StateID.CitySelectionState, true);
        }
    }

    public static bool CheckInternetConnection()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static bool HasConnection()
    {
        return CheckInternetConnection();
    }

    public void CheckOfferButton()
    {
        if (CitySelectionState.instance != null)
        {
            CitySelectionState.instance.EnableOfferButton();
        }
    }

    // The starter pack has just become available: its button shows on the city map.
    public void EnableStarterPack()
    {
        Debug.Log("Starter pack enabled");
        CheckOfferButton();
    }

    public void SetCloudSyncPopUpUIInCitySelection(PBGameData cloudGameData)
    {
        dataFromCloud = cloudGameData;
        syncOptionChosen = -1;
        OnClickApplyCalled = false;
        mobileData.xp.text = PlayerExperience.PL + " (" + PlayerExperience.PX + "/" + PlayerExperience.Target + ")";
        mobileData.coins.text = GameManager.TC.ToString();
        mobileData.gems.text = GameManager.TG.ToString();
        cloudData.xp.text = cloudGameData.playerLevel + " (" + cloudGameData.playerExperience + "/" + cloudGameData.playerExperienceTarget + ")";
        cloudData.coins.text = cloudGameData.coins.ToString();
        cloudData.gems.text = cloudGameData.gems.ToString();
    }

    public void OnClickSelectSyncOption(int option)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        syncOptionChosen = option;
    }

    public void OnClickApply()
    {
        if (syncOptionChosen == -1)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        resetSyncPopUp.transform.parent.gameObject.SetActive(false);
        resetSyncPopUp.SetActive(false);
        if (syncOptionChosen == 1)
        {
            GoogleCloudSave.conflictDataOptionChosen = "CloudSave";
            FacebookManager.instance.ResetDataLocalyForMultipleFBAccount(false);
            GoogleCloudSave.instance.WriteCloudPBGameDataToLocal(dataFromCloud);
            Miveria.PBManager.instance.ParseCityData();
        }
        else
        {
            GoogleCloudSave.conflictDataOptionChosen = "LocalSave";
            MissionSystemManager.SetDataForMissionsOnSelectingDeviceData();
            // The device data replaces the cloud's: every key is pushed again.
            if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
            {
                Global.listOfKeysToBePushedtoCloud.Add(-1);
            }
            for (int i = 0; i < Global.citiesUnlocked.Length; i++)
            {
                if (!Global.listOfKeysToBePushedtoCloud.Contains(i))
                {
                    Global.listOfKeysToBePushedtoCloud.Add(i);
                }
            }
        }
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.conflict_resolution_gamesave_selected);
        OnClickApplyCalled = true;
    }
}
