using UnityEngine;
using UnityEngine.UI;

// The running level; only the City scenes have it.
public class InGameState : MenuState
{
    public static InGameState instance;
    public static bool isPlayerPlaying;

    public GameObject gamePlay;
    public GameObject inGameHUD;

    // The refill offer of a special item that ran out during the level.
    public GameObject refillPopup;
    public Transform refillPopupPos;
    public Text refillButtonGemCostText;
    public GameObject refillSpecialItem2;

    void Awake()
    {
        instance = this;
        enabled = false;
        stateID = StateID.InGameState;
    }

    public override void OnEnter()
    {
        enabled = true;
        isPlayerPlaying = true;
        Global.isGamePlayState = true;
        Time.timeScale = 1f;
        gamePlay.SetActive(true);
        inGameHUD.transform.parent.gameObject.SetActive(true);
        inGameHUD.SetActive(true);
    }

    // The level stays on screen under the pause menu, the store and the other screens opened
    // from it.
    public override void OnExit()
    {
        enabled = false;
    }

    public override void OnBack()
    {
        if (OnBoarding.instance.onBoardingPlaying || MenuSystem.isBackDisabled)
        {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(StateID.PauseMenuState, true);
    }

    // The HUD's missions button: the missions, achievements and quests screen over the level.
    public void OnClickMissionButton()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(StateID.AchievementState, true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }
}
