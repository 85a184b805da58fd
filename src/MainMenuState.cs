/*
 * Drives the menu HUD and the shared popups. UpdateTreasury copies coins, gems, level and
 * experience from GameManager and PlayerExperience into the HUD texts. Each popup method fills its
 * texts and shows the popup together with its parent. The notification and level-up texts pass
 * through ArabicFixer when Arabic is selected, and each Disable counterpart hides its popup again.
 * ShowPlayerLevelUp is a coroutine that waits for onboarding and the daily reward to finish before
 * it shows a level-up screen. DisableLevelUpScreen then clears Global.isPlayerLevelUp.
 */
using System.Collections;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

// The menu HUD (treasury and experience), the level-up screens and the shared popups. Every other
// state reaches it through MainMenuState.instance.
public class MainMenuState : MenuState
{
    public static MainMenuState instance;

    public Text coinsText;
    public Text gemsText;
    public Text playerLevelText;
    public Text playerXPText;
    public Image playerXPProgressBar;
    public UiLocalize nextRewardText;

    public GameObject playerLevelUpScreen;
    public Text playerLevelUpText;
    public GameObject newCityUnlockLevelUpScreen;
    public Text newCityUnlockLevelText;
    public Text newCityUnlockNameText;

    public GameObject notificationPopUp;
    public Text notificationTitleText;
    public Text notificationText;
    public GameObject textPopUp;
    public Text popupText;
    public GameObject multipleDeviceOnlinePopUp;

    public ThanksGivingEvent thanksGivingEvent;

    // Set when the store is opened because the player lacked coins or gems.
    public bool isNotEnoughCurrencyPitch;

    void Awake()
    {
        // Other components can reach the state through instance from their Start on; it stays
        // disabled until MenuSystem enters it.
        instance = this;
        enabled = false;
        stateID = StateID.MainMenuState;
    }

    public void UpdateTreasury()
    {
        coinsText.text = GameManager.TC.ToString();
        gemsText.text = GameManager.TG.ToString();
        playerLevelText.text = PlayerExperience.PL.ToString();
        playerXPText.text = PlayerExperience.PX + " / " + PlayerExperience.Target;
        // A zero target would divide by zero, so the bar shows empty in that case; for example, 30
        // of 120 XP fills it to 0.25.
        playerXPProgressBar.fillAmount = PlayerExperience.Target > 0 ? (float)PlayerExperience.PX / PlayerExperience.Target : 0f;
    }

    /// <summary>
    /// Arabic text is reshaped for display by ArabicFixer, and every other language passes through
    /// unchanged.
    /// </summary>
    static string Fixed(string text)
    {
        if (Global.oldLanguageSelected == "Arabic")
        {
            return ArabicFixer.Fix(text, false, false);
        }
        return text;
    }

    public void DisplayNotificationPopUp(bool isShow, string title, string message)
    {
        notificationTitleText.text = Fixed(title);
        notificationText.text = Fixed(message);
        notificationPopUp.transform.parent.gameObject.SetActive(isShow);
        notificationPopUp.SetActive(isShow);
        Debug.Log("Notification: " + title + " - " + message);
    }

    public void DisableNotificationPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        notificationPopUp.SetActive(false);
        notificationTitleText.text = string.Empty;
        notificationText.text = string.Empty;
    }

    // Every caller shows a "not enough coins/gems" text; popUpIndex is 0 for all of them.
    public void DisplayTextPopUp(bool isShow, string message, bool isNotEnoughCurrency, int popUpIndex = 0)
    {
        // The flag is overwritten on every call, so a later popup with no shortage clears it.
        isNotEnoughCurrencyPitch = isNotEnoughCurrency;
        popupText.text = message;
        textPopUp.transform.parent.gameObject.SetActive(isShow);
        textPopUp.SetActive(isShow);
        Debug.Log("Text popup: " + message);
    }

    public void DisableTextPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        textPopUp.SetActive(false);
        popupText.text = string.Empty;
    }

    public void ShowNoInternetPopup()
    {
        // Both texts are localization keys that are looked up through Localization.Get.
        DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("noInternetConnection"));
    }

    public void ShowIAPServerIssuePopUp()
    {
        DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("iapServerIssue"));
    }

    // Waits until no onboarding step or daily reward is on screen. A level that unlocks a city
    // shows the city unlock screen instead of the plain one.
    public IEnumerator ShowPlayerLevelUp()
    {
        // WaitUntil checks its condition every frame, so the screen comes up on the first frame
        // where both conditions are clear.
        yield return new WaitUntil(() => !OnBoarding.instance.onBoardingPlaying && !Global.isShowingDailyReward);
        // Nothing is shown if the level-up was already handled or a level-up screen is already
        // open from an earlier call.
        if (!Global.isPlayerLevelUp || playerLevelUpScreen.activeSelf || newCityUnlockLevelUpScreen.activeSelf)
        {
            yield break;
        }
        int unlockedCity = -1;
        // Index 0 is skipped and only implemented cities count. For example, at level 5 with
        // unlockCityExperienceLevel[2] == 5, city 2 is picked, and the first match wins.
        for (int i = 1; i < Global.unlockCityExperienceLevel.Length && i <= Global.totalCitiesImplemented; i++)
        {
            if (Global.unlockCityExperienceLevel[i] == PlayerExperience.PL)
            {
                unlockedCity = i;
                break;
            }
        }
        GameObject screen;
        if (unlockedCity != -1)
        {
            newCityUnlockLevelText.text = PlayerExperience.PL.ToString();
            newCityUnlockNameText.text = Fixed(Localization.Get(CitySelectionState.instance.cityNames[unlockedCity]));
            screen = newCityUnlockLevelUpScreen;
        }
        else
        {
            playerLevelUpText.text = PlayerExperience.PL.ToString();
            screen = playerLevelUpScreen;
        }
        // The parent is activated as well, because a child stays hidden while its parent is
        // inactive.
        screen.transform.parent.gameObject.SetActive(true);
        screen.SetActive(true);
        SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
        UpdateTreasury();
        Debug.Log("Player level up: " + PlayerExperience.PL);
    }

    public void DisableLevelUpScreen()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        playerLevelUpScreen.SetActive(false);
        newCityUnlockLevelUpScreen.SetActive(false);
        // Clearing the flag stops ShowPlayerLevelUp from showing this level again.
        Global.isPlayerLevelUp = false;
        UpdateTreasury();
        // The city map checks its cities again, because a new level can unlock one.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            CitySelectionState.instance.CheckCities();
        }
    }
}
