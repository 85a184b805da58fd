/*
 * Shows the current city's level buttons on the normal or the challenge screen, starts a level, or
 * returns to the city map. Entering shows one screen and its parent, chosen by IsChallengeShown,
 * and refreshes the treasury; leaving hides both screens but not their parents. Back sets the
 * Global load flags that MenuSystem's cloud transition reads to enter the city selection. A level
 * button stores the level in Global.currentLevelNo for the city, then has CitySelectionState load
 * the city's scene.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelDetails
{
    public GameObject truckObj;
}

// The level selection of the current city (Global.cityID): the normal levels, or the challenge
// levels while that city's challenge runs.
public class LevelSelection : MenuState
{
    // The challenge's remaining time as shown, written by CitySelectionState.StartChallangeTimer.
    public static string challengeTimeRemaining;

    public GameObject levelSelectionScreen;
    public GameObject challengeLevelSelectionScreen;
    public LevelDetails[] levelDetails;
    public LevelDetails[] challengeLevelDetails;
    public GameObject teleportEffect;

    void Awake()
    {
        enabled = false;
        stateID = StateID.LevelSelectionState;
    }

    bool IsChallengeShown()
    {
        // The challenge screen needs the city's challenge both enabled and unlocked, and is not
        // chosen once CitySelectionState.isPlayButtonClicked is set.
        return Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked;
    }

    public override void OnEnter()
    {
        enabled = true;
        Global.isGamePlayState = false;
        CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(true);
        CitySelectionState.instance.menuHUD.SetActive(true);
        bool challenge = IsChallengeShown();
        levelSelectionScreen.transform.parent.gameObject.SetActive(!challenge);
        levelSelectionScreen.SetActive(!challenge);
        challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(challenge);
        challengeLevelSelectionScreen.SetActive(challenge);
        MainMenuState.instance.UpdateTreasury();
    }

    public override void OnExit()
    {
        enabled = false;
        levelSelectionScreen.SetActive(false);
        challengeLevelSelectionScreen.SetActive(false);
    }

    // Back goes to the city map behind the cloud.
    public override void OnBack()
    {
        if (OnBoarding.instance.onBoardingPlaying || MenuSystem.isBackDisabled || Global.isPlayerLevelUp)
        {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // Only loadCitySelectionState stays set, because StartStateTransition checks the level,
        // interior and exterior flags first and would pick one of those.
        Global.loadCitySelectionState = true;
        Global.loadLevelSelectionScreen = false;
        Global.loadInteriorUpgradeScreen = false;
        Global.loadExteriorUpgradeScreen = false;
        MenuSystem.instance.CloudStateTransition(CloudStateID.CLOUD_IN);
    }

    // A level button: levels are numbered from 0 within the city; locked ones only play the
    // disabled tap.
    public void OnClickLevel(int levelNo)
    {
        // latestLevelUnlocked counts from 1: with 3 unlocked, levelNo 0 to 2 play and levelNo 3 (3
        // + 1 > 3) is refused.
        if (MenuSystem.isBackDisabled || levelNo + 1 > Global.latestLevelUnlocked[Global.cityID])
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Global.currentLevelNo[Global.cityID] = levelNo;
        Global.isGamePlayState = true;
        CitySelectionState.instance.LoadNextScene(Global.cityID);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }
}
