/*
 * Shows the result screen when a level ends. Entering the state marks the player as no longer
 * playing and opens the screen together with its parent. Leaving it hides the screen. Back, from a
 * button or the Escape key, is ignored during onboarding or a disabled transition. It closes the
 * rate popup if that is open, and otherwise reloads MainMenu with only the level-selection flag
 * set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelResultState : MenuState
{
    public GameObject resultScreen;
    // The coins of the level's total balance as shown; the earning booster adds to it.
    public Text totalBalanceLabel;
    public Button missionButton;
    public Button resultScreenNextButton;
    public GameObject RateUspopup;

    /// <summary>
    /// The state stays disabled until MenuSystem enters it, so Update's Escape check only runs
    /// while it is current.
    /// </summary>
    void Awake()
    {
        enabled = false;
        stateID = StateID.LevelResultState;
    }

    public override void OnEnter()
    {
        enabled = true;
        InGameState.isPlayerPlaying = false;
        // The parent is activated too, because a child stays hidden while its parent is inactive.
        resultScreen.transform.parent.gameObject.SetActive(true);
        resultScreen.SetActive(true);
    }

    public override void OnExit()
    {
        enabled = false;
        resultScreen.SetActive(false);
    }

    // Back leaves the level for its city's level selection.
    public override void OnBack()
    {
        if (OnBoarding.instance.onBoardingPlaying || MenuSystem.isBackDisabled)
        {
            return;
        }
        if (RateUspopup.activeSelf)
        {
            RateUspopup.SetActive(false);
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Global.isGamePlayState = false;
        Global.loadLevelSelectionScreen = true;
        Global.loadCitySelectionState = false;
        Global.loadInteriorUpgradeScreen = false;
        Global.loadExteriorUpgradeScreen = false;
        SceneManager.LoadScene("MainMenu");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }
}
