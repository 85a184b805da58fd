/*
 * Shows and hides the in-game onboarding prompts. Each prompt is found by casting its ID to an
 * index into inGameOnBoardingObjs, then switched on and relocalized, and the static instance set
 * in Awake lets other code reach it. Showing a prompt records its ID and start time and sets
 * disableTimer. Hiding it clears disableTimer but leaves onBoardingPlaying set.
 */
using System.Collections;
using UnityEngine;

public class OnBoarding : MonoBehaviour
{
    public static OnBoarding instance;

    // The prompt of each onboarding step, indexed by InGameBoardingIDs.
    public GameObject[] inGameOnBoardingObjs;
    public GameObject hourGlassObject;

    public bool onBoardingPlaying;
    public InGameBoardingIDs currentBoardingID;

    // Gameplay timers hold still while disableTimer is set; timeBeforeOnBoarding is the time the
    // prompt came up, so they can be moved on by the time it was shown.
    public bool disableTimer;
    public float timeBeforeOnBoarding;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// An ID past the end of the array gives null, so callers skip it; with 3 prompts, ID 3 gets
    /// null.
    /// </summary>
    GameObject PromptOf(InGameBoardingIDs boardingID)
    {
        int index = (int)boardingID;
        if (index < inGameOnBoardingObjs.Length)
        {
            return inGameOnBoardingObjs[index];
        }
        return null;
    }

    public void DisplayInGameOnBoarding(InGameBoardingIDs boardingID)
    {
        currentBoardingID = boardingID;
        onBoardingPlaying = true;
        disableTimer = true;
        timeBeforeOnBoarding = Time.time;
        GameObject prompt = PromptOf(boardingID);
        if (prompt != null)
        {
            prompt.SetActive(true);
            LocalizePrompt(prompt);
        }
    }

    /// <summary>
    /// This is a coroutine, so it must be started with StartCoroutine. WaitForSeconds counts scaled
    /// time, so a timeScale of 0 holds the prompt back.
    /// </summary>
    public IEnumerator DisplayOnBoardingAfterDelay(InGameBoardingIDs boardingID, float delay)
    {
        yield return new WaitForSeconds(delay);
        DisplayInGameOnBoarding(boardingID);
    }

    public void HideInGameOnBoarding(InGameBoardingIDs boardingID)
    {
        GameObject prompt = PromptOf(boardingID);
        if (prompt != null)
        {
            prompt.SetActive(false);
        }
        disableTimer = false;
    }

    public void LocalizeAgainOnboarding()
    {
        for (int i = 0; i < inGameOnBoardingObjs.Length; i++)
        {
            if (inGameOnBoardingObjs[i] != null && inGameOnBoardingObjs[i].activeSelf)
            {
                LocalizePrompt(inGameOnBoardingObjs[i]);
            }
        }
    }

    void LocalizePrompt(GameObject prompt)
    {
        // The true argument includes inactive children, so labels under hidden parts of the prompt
        // are relocalized too.
        UiLocalize[] labels = prompt.GetComponentsInChildren<UiLocalize>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].CheckLocalization();
        }
    }
}
