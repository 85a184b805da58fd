/*
 * The pause state of MenuSystem. Entering it sets timeScale to 0, mutes sound effects and shows
 * the menu. Back or Escape sets timeScale back to 1, unmutes sound effects only when they are on
 * in the settings, and asks MenuSystem for InGameState.
 */
using UnityEngine;

public class PauseMenuState : MenuState
{
    public static bool isGamePause;

    public GameObject pauseMenu;

    void Awake()
    {
        // The state starts disabled, so the Escape check in Update runs only while the pause state
        // is active.
        enabled = false;
        stateID = StateID.PauseMenuState;
    }

    public override void OnEnter()
    {
        enabled = true;
        isGamePause = true;
        Time.timeScale = 0f;
        SoundManager.instance.MuteAllSFXFromList(true);
        pauseMenu.transform.parent.gameObject.SetActive(true);
        pauseMenu.SetActive(true);
    }

    public override void OnExit()
    {
        enabled = false;
        pauseMenu.transform.parent.gameObject.SetActive(false);
        pauseMenu.SetActive(false);
    }

    // Back resumes the level.
    public override void OnBack()
    {
        // Back is ignored while the SettingScript on this object is enabled.
        if (GetComponent<SettingScript>().enabled)
        {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        isGamePause = false;
        Time.timeScale = 1f;
        if (Global.isSfxOn)
        {
            SoundManager.instance.MuteAllSFXFromList(false);
        }
        MenuSystem.instance.changeState(StateID.InGameState, false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }
}
