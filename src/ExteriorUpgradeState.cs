/*
 * Menu state for the exterior upgrade screen, plus serializable groups of per-item install buttons
 * and timers that are set in the Inspector. OnEnter and OnExit switch the component's enabled
 * flag, so Update polls the Escape key only while this screen is the current state.
 */
using System;
using UnityEngine;

[Serializable]
public class ExteriorUpgradeItems
{
    public GameObject instantInstallButtonObj;
    public GameObject timerObject;
}

[Serializable]
public class ExteriorUpgradeDetails
{
    public ExteriorUpgradeItems[] exteriorUpgradeItems;
}

// The exterior (truck) upgrades of the current city.
public class ExteriorUpgradeState : MenuState
{
    public static ExteriorUpgradeState instance;

    public GameObject exteriorUpgradeScreen;
    public ExteriorUpgradeDetails[] exteriorUpgradeDetails;

    void Awake()
    {
        instance = this;
        // Stays disabled until OnEnter, so the back-key check in Update is off outside this state.
        enabled = false;
        stateID = StateID.ExteriorUpgradeState;
    }

    public override void OnEnter()
    {
        enabled = true;
        Global.invokedFromState = "ExteriorUpgradeScreen";
        // The city stats panel and its parent are hidden so they don't sit over the upgrade
        // screen.
        if (CitySelectionState.instance.stats.statScreen.activeSelf)
        {
            CitySelectionState.instance.stats.statScreen.transform.parent.gameObject.SetActive(false);
            CitySelectionState.instance.stats.statScreen.SetActive(false);
        }
        exteriorUpgradeScreen.transform.parent.gameObject.SetActive(true);
        exteriorUpgradeScreen.SetActive(true);
        MainMenuState.instance.UpdateTreasury();
    }

    public override void OnExit()
    {
        enabled = false;
        exteriorUpgradeScreen.SetActive(false);
    }

    public override void OnBack()
    {
        if (OnBoarding.instance.onBoardingPlaying || Global.isPlayerLevelUp)
        {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(backID, false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }
}
