/*
 * A menu state for the career screen: OnEnter shows the screen with its parent and enables the
 * component, and OnExit hides the screen and the invite popup.
 */
using UnityEngine;

public class CareerState : MenuState
{
    public GameObject careerScreen;
    public GameObject invitePopUp;

    void Awake()
    {
        // Starts disabled, so Update polls Escape only between OnEnter and OnExit.
        enabled = false;
        stateID = StateID.CareerState;
    }

    public override void OnEnter()
    {
        enabled = true;
        careerScreen.transform.parent.gameObject.SetActive(true);
        careerScreen.SetActive(true);
    }

    public override void OnExit()
    {
        enabled = false;
        invitePopUp.SetActive(false);
        careerScreen.SetActive(false);
    }

    public override void OnBack()
    {
        // Back closes an open invite popup first; a later back returns to backID.
        if (invitePopUp.activeSelf)
        {
            invitePopUp.SetActive(false);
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
