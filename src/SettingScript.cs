/*
 * Drives the settings screen: music and sound toggles, language choice, Facebook and Google Play
 * login buttons, the support and data-deletion mails, and a full progress reset. The component
 * disables itself in Awake. While enabled, Update polls login state every frame to swap the login
 * and logout buttons, and it finishes a language switch queued from the pause menu. A language
 * change takes one of two paths: a half-second coroutine outside the pause menu, or a one-second
 * unscaled timer in Update inside it. Both paths write Global.oldLanguageSelected,
 * Localization.language and the static languageSelected before re-localizing the open screens.
 * Reset and profile deletion snapshot the values that must survive, wipe PlayerPrefs, write those
 * values back, zero the gameplay counters in Global and then load a new scene.
 */
using UnityEngine;
using System;
using System.Collections;
using ArabicSupport;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;

/// <summary>
/// Settings behaviour whose public methods are wired to buttons by index. Most of the state it
/// reads and writes lives in static Global, Localization, PlayerPrefs and manager singletons, not
/// in fields of this instance.
/// </summary>
public class SettingScript : MonoBehaviour
{
	/// <summary>
	/// Member order matches the button indices handled by OnClickSettingEvents: Reset 0, Music 1,
	/// Sfx 2, Close 3, DeleteProfile 4.
	/// </summary>
	public enum SettingButtonName { Reset, Music, Sfx, Close, DeleteProfile }

	/// <summary>
	/// Static flag raised when the player confirms a reset in OnClickResetConfirmEvent. Nothing in
	/// this class lowers it again.
	/// </summary>
	public static bool isReset = false;
    string sendMailTo = "support@studio.example";
	/// <summary>
	/// Recipient of the deletion-request mail sent by SendMailForDeleteProfile, escaped the same
	/// way.
	/// </summary>
	string sendMailForGDPR = "privacy@studio.example";

	/// <summary>
	/// City map canvas that OnEnable hides, together with its parent, while settings is open.
	/// OnDisable shows it again; both steps are skipped when the field is unassigned.
	/// </summary>
	public GameObject CityMapScreenCanvas;
	/// <summary>
	/// Optional reward badges beside the login buttons. Every toggle method null-checks each one,
	/// so any of them can be left unassigned.
	/// </summary>
	public GameObject googlePlayLogInCoinReward,googlePlayLogInGemsReward,FbLogInCoinReward,FbLogInGemsReward;

	/// <summary>
	/// Used to cancel pending notifications, and to set them again, whenever the language changes.
	/// </summary>
	public NotificationManager notificationManager;
	/// <summary>
	/// The settings panel and the reset confirmation panel. Each is shown and hidden together with
	/// its parent object where the code does so.
	/// </summary>
	public GameObject settingScreen, resetConfirmScreen;

	/// <summary>
	/// Login and logout button pairs. Update keeps one button of each pair active to match the
	/// current login state.
	/// </summary>
	public GameObject fbLogIn, fbLogOut, gpsLogIn, gpsLogOut,fbDisableButton;

	public Slider musicSlider, sfxSlider;
	public Dropdown localizationOption;

	/// <summary>
	/// Icon pairs for the music and SFX toggles. OnClickSettingEvents shows exactly one icon of
	/// each pair per toggle.
	/// </summary>
	public GameObject bgMusicOn, bgMusicOff, sfxOn, sfxOff;

	float prevMusicVal = 1.0f, prevSfxValue = 1.0f;
	/// <summary>
	/// Subject line of the support mail. SendMailForDeleteProfile overwrites this same field with
	/// the deletion subject.
	/// </summary>
	public string mailSubject;
	public Text bundleVersionCodeText;
	/// <summary>
	/// Popup listing the languages. OnEnable and Escape close it, and OnClickLanguageChange opens
	/// it.
	/// </summary>
	public GameObject languageSelectPopup;
    /// <summary>
    /// Close button of the settings screen. It is hidden while a language pick is being applied and
    /// shown again when the switch completes or the popup is closed.
    /// </summary>
    public GameObject settingCloseButton;
	public Text settingtext;
	/// <summary>
	/// Static, so the chosen language outlives this instance and can be set from the static
	/// ResettingLanguage. Its integer value indexes languageSelectionSprites.
	/// </summary>
	public static Languages languageSelected;
	public Sprite blueButtonSprite, greyButtonSprite;
	/// <summary>
	/// One image per language button. The entry at (int)languageSelected gets blueButtonSprite and
	/// every other entry gets greyButtonSprite.
	/// </summary>
	public Image[] languageSelectionSprites;
    /// <summary>
    /// Content grid of the language list. Its anchored y is set to -157 or 140, depending on
    /// whether the current enum value is below 5.
    /// </summary>
    public RectTransform languageSelectScrollBarGrid;

    /// <summary>
    /// Popup that asks the player to confirm profile deletion. It is opened by button index 4 and
    /// closed by DisableDeleteProfilePopUp.
    /// </summary>
    public GameObject deleteProfilePopUp;
    /// <summary>
    /// System-language names that ResettingLanguage accepts unchanged. A system language whose name
    /// appears here becomes the game language as it is.
    /// </summary>
    static string[] totalLanguages = new string[] { "English", "Chinese", "German", "Spanish",
        "French", "Indonesian", "Italian", "Japanese", "Korean",
        "Portuguese","Russian", "Arabic" };

    /// <summary>
    /// One-shot flag. Update sets it when Escape closes the delete popup, so that
    /// DisableDeleteProfilePopUp skips its tap sound; that method then clears it.
    /// </summary>
    bool soundShouldBlock;
    public GameObject dropDownButton;
    /// <summary>
    /// Sprite put on the dropdown button when OnEnable disables the button in the pause menu.
    /// </summary>
    public Sprite dropDownDiableSprite;

    /// <summary>
    /// State of a deferred language switch from the pause menu. OnClickLanguageSelect stores the
    /// unscaled start time and the chosen index, then raises the flag. Update applies the change
    /// once a second has passed and lowers the flag.
    /// </summary>
    float startTime;
    bool startTimerForLoadingScreen;
    int languageSelectedInSettingsMenuIngame;

    void Awake()
	{
		// Starts disabled, so Update runs only after something enables this component. Closing
		// through OnClickSettingEvents(3) disables it again.
		this.enabled = false;
	}

	/// <summary>
	/// Runs each frame while the component is enabled. It handles Escape, keeps the login buttons
	/// in sync, and completes a pending pause-menu language switch.
	/// </summary>
	void Update()
	{
		// Escape closes the language popup and then carries on. Closing the delete popup returns
		// early instead, which skips the login sync and timer work for that frame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(languageSelectPopup.activeSelf)
            {
				languageSelectPopup.SetActive(false);
			}
            if (deleteProfilePopUp.activeSelf)
            {
                // Marks this close as keyboard-driven, so DisableDeleteProfilePopUp does not play
                // the button tap sound.
                soundShouldBlock = true;
                DisableDeleteProfilePopUp();
                return;
            }

        }
		
		// Login state is polled rather than pushed. The buttons therefore follow logins and
		// logouts started anywhere, including those from SocialEvents. CorrectImagePositions runs
		// only when a button actually changes state, so a frame with no change costs only the
		// checks.
		if (FB.IsLoggedIn)
		{
			if (fbLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				fbLogIn.SetActive(false);
			}

			if (!fbLogOut.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				fbLogOut.SetActive(true);
			}
		}
		else
		{
			if (!fbLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				fbLogIn.SetActive(true);
			}

			if (fbLogOut.activeSelf)
			{
				fbLogOut.SetActive(false);
				ScriptLocalize.info.CorrectImagePositions();
			}
		}

		// Same swap for the Social.localUser authentication that backs the Google Play buttons.
		if (Social.localUser.authenticated)
		{
			if (gpsLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogIn.SetActive(false);
			}

			if (!gpsLogOut.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogOut.SetActive(true);
			}
		}
		else
		{
			if (!gpsLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogIn.SetActive(true);
			}

			if (gpsLogOut.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogOut.SetActive(false);
			}
		}
        // Completes the switch queued by OnClickLanguageSelect in the pause menu.
        // Time.unscaledTime keeps advancing when Time.timeScale is zero, which a WaitForSeconds
        // delay would not. For example, a tap at unscaled 40.2 s is applied on the first frame
        // after 41.2 s.
        if (startTimerForLoadingScreen)
        {
            if (Time.unscaledTime > startTime + 1.0f)
            {
                settingCloseButton.SetActive(true);
                notificationManager.CancelAllNotification();
                // If the index is outside 0 to 11, no case runs. Localization.language and
                // languageSelected then keep their old values, while oldLanguageSelected is set to
                // this English default.
                string selectedLang = "English";
                // Each case sets three things in step: the Localization language, the static enum
                // and Global.userSelectedLanguage. SetLanguage uses the same index-to-language
                // mapping.
                switch (languageSelectedInSettingsMenuIngame)
                {
                    case 0:
                        Localization.language = "English";
                        selectedLang = "English";
                        languageSelected = Languages.ENGLISH;

                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 1:
                        Localization.language = "Chinese";
                        selectedLang = "Chinese";
                        languageSelected = Languages.CHINESE;

                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 2:
                        selectedLang = "German";
                        Localization.language = "German";
                        languageSelected = Languages.GERMAN;
                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 3:
                        selectedLang = "Spanish";
                        Localization.language = "Spanish";
                        languageSelected = Languages.SPANISH;
                        Global.userSelectedLanguage = selectedLang;

                        break;


                    case 4:

                        Localization.language = "French";
                        languageSelected = Languages.FRENCH;
                        selectedLang = "French";
                        Global.userSelectedLanguage = selectedLang;
                        break;

                    case 5:

                        Localization.language = "Indonesian";
                        languageSelected = Languages.INDONESIAN;
                        selectedLang = "Indonesian";
                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 6:

                        Localization.language = "Italian";
                        languageSelected = Languages.ITALIAN;
                        selectedLang = "Italian";
                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 7:

                        Localization.language = "Japanese";
                        languageSelected = Languages.JAPANESE;
                        selectedLang = "Japanese";
                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 8:

                        Localization.language = "Korean";
                        languageSelected = Languages.KOREAN;
                        selectedLang = "Korean";
                        Global.userSelectedLanguage = selectedLang;
                        break;

                    case 9:

                        Localization.language = "Portuguese";
                        languageSelected = Languages.PORTUGUESE;
                        selectedLang = "Portuguese";
                        Global.userSelectedLanguage = selectedLang;
                        break;

                    case 10:

                        Localization.language = "Russian";
                        languageSelected = Languages.RUSSIAN;
                        selectedLang = "Russian";
                        Global.userSelectedLanguage = selectedLang;
                        break;
                    case 11:

                        Localization.language = "Arabic";
                        languageSelected = Languages.ARABIC;
                        selectedLang = "Arabic";
                        Global.userSelectedLanguage = selectedLang;
                        break;
                }

                // Written after the switch so that every read below, including the Arabic checks,
                // sees the new language.
                Global.oldLanguageSelected = selectedLang;

                // Re-localizes the shared text, the next-reward label and the active language tab
                // for the chosen index.
                ScriptLocalize.info.OnLocalize();
                MainMenuState.instance.nextRewardText.CheckLocalization();
                ScriptLocalize.info.EnableCurrentLanguageTab(languageSelectedInSettingsMenuIngame);

                // Text already on screen in city selection is rebuilt here: city names, sale text,
                // challenge text for Global.cityIDForEnableChallenge, and the city checks.
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    CitySelectionState.instance.ReLocalizeCityNames();
                    CitySelectionState.instance.LocalLizeForSaletext();
                    CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
                    CitySelectionState.instance.CheckCities();

                }

                // In the pause menu the onboarding text is re-localized as well.
                if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
                {
                    OnBoarding.instance.LocalizeAgainOnboarding();
                }

                // Pending notifications are cancelled and then set again once the new language is
                // active.
                notificationManager.CancelAllNotification();
                notificationManager.SetNotifications();

                // Skipped unless both the PitchSystem singleton and its bestoffertext exist.
                if (PitchSystem.instance != null && PitchSystem.instance.bestoffertext != null)
                {
                    // Arabic text goes through ArabicFixer.Fix before display, and a MiddleLeft
                    // label is flipped to MiddleRight. Other alignments are left alone, and the
                    // non-Arabic branch changes only the text.
                    if (Global.oldLanguageSelected == "Arabic")
                    {

                        PitchSystem.instance.bestoffertext.text = ArabicFixer.Fix(Localization.Get("bestValue"), false, false);
                        if (PitchSystem.instance.bestoffertext.alignment == TextAnchor.MiddleLeft)
                        {
                            PitchSystem.instance.bestoffertext.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        PitchSystem.instance.bestoffertext.text = Localization.Get("bestValue");
                    }
                }

                if (AdManager.instance != null)
                {
                    // The label is found through the child path Bg, then Free Gem, under the ad
                    // button. Renaming either object in the hierarchy breaks this lookup. The same
                    // Arabic handling as the pitch text applies.
                    if (AdManager.instance.cappedTVObjects.adEnabledButtton != null)
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = ArabicFixer.Fix(Localization.Get("freeGems1"), false, false);
                            if (AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment == TextAnchor.MiddleLeft)
                            {
                                AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = Localization.Get("freeGems1");
                        }
                    }
                }

                // The flag is lowered before the loading screen and popup are hidden, so each
                // request is applied only once.
                startTimerForLoadingScreen = false;
                InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
                languageSelectPopup.SetActive(false);
            }
        }
        // Called on every enabled frame, whether or not anything else happened in it.
        InitPlugins.instance.CheckGoogleplayLoggIn();
    }

	/// <summary>
	/// Brings back the city map canvas and its parent that OnEnable hid.
	/// </summary>
	public void OnDisable()
	{
		if (CityMapScreenCanvas != null)
		{
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
			
			CityMapScreenCanvas.SetActive (true);
		}
	}
		
	/// <summary>
	/// Runs each time the component is enabled and prepares the screen. It sets the reward badges,
	/// version text, source state for analytics, language highlight, list scroll position and
	/// dropdown availability.
	/// </summary>
	public void OnEnable()
	{
		// A login reward badge is shown only until that login has happened once.
		if (Global.isGoogleplayLoggedinOnce)
		{
			DisableGplayRewardObjects();
		}
		else
		{
			EnableGplayRewardObjects();
		}
		if (FacebookManager.launchedOnce)
		{
			DisableFBRewardObjects();
		}
		else
		{
			EnableFBRewardObjects();
		}
		languageSelectPopup.SetActive (false);
		settingScreen.transform.parent.gameObject.SetActive(true);
		settingScreen.SetActive(true);

		// Shows the application version code from ServerDataHandler.
		bundleVersionCodeText.text=ServerDataHandler.instance.applicationCurrentVersionCode.ToString();

		// Records where settings was opened from. City selection and the pause menu get fixed
		// names, and any other state gets its StateID name. SocialEvents later overwrites this
		// value with SettingsScreen.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
			Global.invokedFromState = "CitySelectionScreen";
		} else if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState) {
			Global.invokedFromState = "PauseMenuScreen";
		} else {
			Global.invokedFromState = MenuSystem.instance.CurrentStateID.ToString ();
		}
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.settings_screen_shown);
		// Syncs languageSelected from the stored name before the highlight loop reads it.
		SetLanguageSelectedVariable ();
		for (int i = 0; i < languageSelectionSprites.Length; i++)
		{
			if (i == (int)languageSelected) {
				languageSelectionSprites [i].sprite = blueButtonSprite;
			} else {
				languageSelectionSprites [i].sprite = greyButtonSprite;
			}
		}


        // Scrolls the list so the current language is in view. Enum values 0 to 4 use y -157, and
        // any value from 5 up uses 140. For example, value 3 gives -157 and value 7 gives 140.
        if ((int)languageSelected < 5)
        {
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, -157f);
        }
        else
        {
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, 140);
        }


        // Hides the city map while settings is open; OnDisable reverses this.
        if (CityMapScreenCanvas != null)
		{
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
           
			CityMapScreenCanvas.SetActive (false);
		}
			
		// Re-localizes the screen, then parses the stored name in upper case into the enum, so
		// German becomes GERMAN. Enum.Parse throws ArgumentException when the upper-cased name is
		// not a member of Languages.
		ScriptLocalize.info.OnLocalize();
		languageSelected = (Languages)System.Enum.Parse(typeof(Languages), 
			Global.oldLanguageSelected.ToUpper());
        // In the pause menu the dropdown's Button is disabled and its sprite is swapped. Outside
        // the pause menu only the Button is re-enabled, and the sprite is not changed here.
        if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            dropDownButton.GetComponent<Button>().enabled = false;
            dropDownButton.GetComponent<Image>().sprite = dropDownDiableSprite;
        }
        else
        {
            dropDownButton.GetComponent<Button>().enabled = true;
        }

    }
    /// <summary>
    /// Maps Global.oldLanguageSelected to the enum. An unknown name leaves languageSelected
    /// unchanged. ResettingLanguage holds the same mapping plus the cibarA alias.
    /// </summary>
    void SetLanguageSelectedVariable()
    {
        switch (Global.oldLanguageSelected)
        {
            case "English":
                languageSelected = Languages.ENGLISH;
                break;

            case "Chinese":
                languageSelected = Languages.CHINESE;
                break;

            case "German":
                languageSelected = Languages.GERMAN;
                break;

            case "Spanish":
                languageSelected = Languages.SPANISH;
                break;


            case "French":
                languageSelected = Languages.FRENCH;
                break;

            case "Indonesian":
                languageSelected = Languages.INDONESIAN;
                break;

            case "Italian":
                languageSelected = Languages.ITALIAN;
                break;

            case "Japanese":
                languageSelected = Languages.JAPANESE;
                break;

            case "Korean":
                languageSelected = Languages.KOREAN;
                break;

            case "Portuguese":
                languageSelected = Languages.PORTUGUESE;
                break;

            case "Russian":
                languageSelected = Languages.RUSSIAN;
                break;

            case "Arabic":
                languageSelected = Languages.ARABIC;
                break;
        }
	}

	/// <summary>
	/// Handles the main settings buttons by index in SettingButtonName order. An index outside 0 to
	/// 4 does nothing, not even the tap sound.
	/// </summary>
	public void OnClickSettingEvents(int buttonIndex)
	{
		switch (buttonIndex)
		{
			//reset click
			case 0:
				// Only opens the confirmation panel. The reset itself starts from
				// OnClickResetConfirmEvent.
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				resetConfirmScreen.SetActive (true);
				break;

			//bg music on/off
			case 1:
				// Music toggle. The Global flag, the bgMusicSource mute and the on/off icons
				// change together in both branches.
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				if (Global.isBGMusicOn) {
					Global.isBGMusicOn = false;
					SoundManager.instance.bgMusicSource.mute = true;
					bgMusicOn.SetActive (false);
					bgMusicOff.SetActive (true);
				} else {
					Global.isBGMusicOn = true;
					SoundManager.instance.bgMusicSource.mute = false;
					bgMusicOn.SetActive (true);
					bgMusicOff.SetActive (false);
				}
				break;

				//sfx on/off
			case 2:
				// SFX toggle. Muting covers both the main SFX source and the listed sources. When
				// unmuting in the pause menu, the listed sources are left muted and only the main
				// source is unmuted.
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				if (Global.isSfxOn) {
					Global.isSfxOn = false;
					SoundManager.instance.sfxSource.mute = true;
					SoundManager.instance.MuteAllSFXFromList (true);
					sfxOn.SetActive (false);
					sfxOff.SetActive (true);
				} else {
					Global.isSfxOn = true;
					SoundManager.instance.sfxSource.mute = false;
					if (MenuSystem.instance.CurrentStateID != StateID.PauseMenuState) {
						SoundManager.instance.MuteAllSFXFromList (false);
					}
					sfxOn.SetActive (true);
					sfxOff.SetActive (false);
				}
				break;

				//close the window
				case 3:
				// Skips the tap sound while StoreMenuState is enabled.
				if (!MenuSystem.instance.GetComponent<StoreMenuState> ().enabled) {
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				}
				// An open reset confirmation is closed along with the settings screen, so it is
				// not showing when settings opens next.
				if (resetConfirmScreen.activeSelf) {
					resetConfirmScreen.SetActive (false);
				}
				// Hides the panel and its parent, then rebinds its Animator so it starts from its
				// default state the next time it is shown.
				settingScreen.transform.parent.gameObject.SetActive(false);	
				settingScreen.SetActive(false);	
				settingScreen.GetComponent<Animator>().Rebind();

                // During gameplay the pause menu and its parent are shown again. Otherwise the
                // parent of the capped ad button is re-shown, if that button exists.
                if (Global.isGamePlayState)
                {
                    MenuSystem.instance.GetComponent<PauseMenuState>().pauseMenu.transform.parent.gameObject.SetActive(true);
                    MenuSystem.instance.GetComponent<PauseMenuState>().pauseMenu.SetActive(true);

                }
                else
                {
                    if (AdManager.instance.cappedTVObjects.adEnabledButtton != null)
                    {
                        AdManager.instance.cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(true);
                    }
                }				

				// Disabling the component stops Update. The next enable runs OnEnable again from
				// the start.
				this.enabled = false;
				break;
            //Delete Game data
            case 4:
                // Only opens the popup. The mail and the data wipe happen in
                // OnClickConfirmDeleteProfile.
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                deleteProfilePopUp.SetActive(true);
                break;
        }
	}

    /// <summary>
    /// Closes the delete popup. It plays the tap sound unless the call came from the Escape
    /// handling in Update, and it always clears that one-shot flag.
    /// </summary>
    public void DisableDeleteProfilePopUp()
    {
        if (!soundShouldBlock)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }
        soundShouldBlock = false;
        deleteProfilePopUp.SetActive(false);
       
    }

    /// <summary>
    /// Builds and opens a mailto link for a data-deletion request. The body comes from the
    /// MailForDelete text resource. Placeholder tokens are replaced with UTC time, a digit-only
    /// device id, the Firebase token and Global.guID, plus the user's mode and id when a user
    /// object exists.
    /// </summary>
    void SendMailForDeleteProfile()
    {
       
        string emailSubject = WWW.EscapeURL(sendMailForGDPR);
        TextAsset file = Resources.Load("MailForDelete") as TextAsset;
        if (file == null)
        {
            file = Resources.Load("MailForDelete") as TextAsset;
        }
        string emailBody = file.text;

        // Keeps only the digit characters of the device identifier, in their original order.
        string tempData = new string(SystemInfo.deviceUniqueIdentifier.ToCharArray().Where(c => char.IsDigit(c)).ToArray());

        // Splits the digits into 9-digit parts by inserting a separator after every ninth digit.
        // Each insert shifts later positions by one, hence the + i. With 20 digits, partCount is 2
        // and separators go at 9 and 19, giving parts of 9, 9 and 2 digits. With exactly 18
        // digits, position 19 is past the end, so no empty trailing part is made.
        int deviceIdLength = 9;
        int partCount = tempData.Length / deviceIdLength;
        for (int i = 0; i < partCount; i++)
        {
            int tempInsertPos = deviceIdLength * (i + 1) + i;
            if (tempInsertPos < tempData.Length)
                tempData = tempData.Insert(tempInsertPos, "|");
        }


        // Each part is parsed as a double into the Global udid slots, and only the first four
        // parts are kept. At least one digit is expected, since double.Parse rejects an empty
        // string.
        string[] tempDataArray = tempData.Split('|');
        for (int i = 0; i < tempDataArray.Length; i++)
        {
            double tempValue = double.Parse(tempDataArray[i]);
            switch (i)
            {
                case 0:
                    Global.udidForAmazonaPart1 = tempValue;
                    break;
                case 1:
                    Global.udidForAmazonaPart2 = tempValue;
                    break;
                case 2:
                    Global.udidForAmazonaPart3 = tempValue;
                    break;
                case 3:
                    Global.udidForAmazonaPart4 = tempValue;
                    break;
            }
        }

        // Concatenates the parsed numbers, so leading zeros within a part are dropped. For
        // example, a part 000123456 contributes 123456.
        string uuid = Global.udidForAmazonaPart1.ToString() + Global.udidForAmazonaPart2.ToString() +
                        Global.udidForAmazonaPart3.ToString() + Global.udidForAmazonaPart4.ToString();


        // Time is written in UTC here, while the support mail in SocialEvents uses local time.
        emailBody = emailBody.Replace("ReplaceTime", System.DateTime.UtcNow.ToString());
        emailBody = emailBody.Replace("ReplaceUIID", "" + uuid);
        emailBody = emailBody.Replace("ReplaceFCMRegisterationID", "" + FirebaseAnalyticsEvents.FirebaseToken);
        emailBody = emailBody.Replace("ReplaceGAID", "" + Global.guID);

        // User fields are replaced only when a user exists. Otherwise those tokens stay in the
        // body as written in the template.
        if (Miveria.PBManager.User != null)
        {
            emailBody = emailBody.Replace("ReplaceUserMode", "" + Miveria.PBManager.User.mode);
            emailBody = emailBody.Replace("ReplaceUserID", "" + Miveria.PBManager.User.id);
        }


        // Overwrites the shared subject field, then hands the mailto link to the platform through
        // Application.OpenURL.
        mailSubject = "Request to delete game data.";
        Application.OpenURL("mailto:" + emailSubject + "?subject=" + mailSubject + "&body=" + emailBody);

    }

    /// <summary>
    /// Confirms deletion. It restores normal time scale and sends the deletion mail before anything
    /// is wiped, then wipes local progress and, when online, remote progress before loading
    /// AgreementScene. It keeps the same values as OnClickReset except IsAgreementPopUpShown. It
    /// also logs out of Facebook and has no demo-level branch.
    /// </summary>
    public void OnClickConfirmDeleteProfile()
    {

        Time.timeScale = 1;
        SendMailForDeleteProfile();

        // Raised before the wipe and not lowered anywhere in this method.
        Global.skipSaveWhenReset = true;
        // ServerDataHandler.isPermissionGranted is set only when both permissions are either
        // granted or marked never-ask. After the wipe, that flag is used to set both granted flags
        // back to true.
        if (NukePermissionGranter.isGrantedWriteExternalStoragePermission || NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
        {
            if (NukePermissionGranter.isGrantedGetAccountsPermission || NukePermissionGranter.isNeverAskGetAccountsPermission)
            {
                ServerDataHandler.isPermissionGranted = true;
            }
        }

        //level, costs
        //Get gplay, FB logged In

        bool is_g_LoggedIn = Global.isGoogleplayLoggedinOnce;
        // Snapshot of everything that must outlive PlayerPrefs.DeleteAll: the login-once and
        // language-set flags, downloaded cities, first-launch and reward flags, ad spin timer
        // state, engagement flags, sound flags, PBManager login mode and migration flag, data-loss
        // reward, purchase count and demo state. Each value is written back after the wipe.
        bool _PreviouslanguageSelected = Global.setlanguageOnce;
        MenuSystem.gameTimer = 0;
        // Copied element by element into a fresh array, so the values survive independently of
        // what happens to the Global array during the reset.
        bool[] _citiesDownloaded = new bool[Global.citiesDownloaded.Length];
        for (int i = 0; i < _citiesDownloaded.Length; i++)
        {
            _citiesDownloaded[i] = Global.citiesDownloaded[i];

        }


        bool tempIsFreshUserAwardedWithGems = Global.isFreshUserAwardedWithGems;
        bool tempIsFirstLaunch = Global.IsFirstLaunch;

        bool tempFacebookLaunchedOnce = FacebookManager.launchedOnce;
        bool tempIsTimerStartedForCruse = AdManager.isTimerStartedForCruseRoyalFreeSpin;
        string tempTimeStr = AdManager.startTimeForResetFreeSpinAdStr;
        bool tempIsFirstSpinDoneThenReset = Global.isFirstSpinDoneThenResetForAd;
        bool tempOW_Engagement_1 = Global.ow_engagement_1;

        bool tempOW_Engagement_2 = Global.ow_engagement_2;

        bool tempOW_Engagement_3 = Global.ow_engagement_3;

        bool tempIsSfxOn = Global.isSfxOn;

        bool tempIsBGOn = Global.isBGMusicOn;

        string prev_LocalMode = Miveria.PBManager.PreviousPBLoginMode;
        bool savedPBMigrationDoneEventCalled = Miveria.PBManager.IsMigrationDoneEventCalled;

        bool isRewarGivenForDataLoss = Global.isRewardGivenForDataLoss;

        int noOfPurchaseDone = Global.noOfPurchasesDone;

        bool tempPreviousDemoState = ServerDataHandler.OpenDemoLevel;


        // Deletes every PlayerPrefs key. The lines below rebuild only the state chosen in the
        // snapshot, plus explicit defaults.
        PlayerPrefs.DeleteAll();

       

        	// Facebook is logged out here. OnClickReset does not do this.
        	if (FB.IsLoggedIn)
        	{
                FacebookManager.isPBFBLoginDone = false;
                FB.LogOut();
        	}

        ServerDataHandler.OpenDemoLevel = tempPreviousDemoState;
        GameData.isAllGameDataInit = false;
        Global.noOfPurchasesDone = noOfPurchaseDone;
        Global.isRewardGivenForDataLoss = isRewarGivenForDataLoss;
        // Upgrade levels, upgrade objects and missions are reset through their own managers.
        UpgradeManager.ResetUpgradeLevel();
        UpgradeManager.ResetObject();
        MissionSystemManager.ResetMissions();





        Miveria.PBManager.IsMigrationDoneEventCalled = savedPBMigrationDoneEventCalled;
        Miveria.PBManager.PreviousPBLoginMode = prev_LocalMode;
        Global.isSfxOn = tempIsSfxOn;
        Global.isBGMusicOn = tempIsBGOn;
        // Payer type is always set back to NonPayer, even though the purchase count is restored.
        InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;
        Global.ow_engagement_1 = tempOW_Engagement_1;
        Global.ow_engagement_2 = tempOW_Engagement_2;
        Global.ow_engagement_3 = tempOW_Engagement_3;


        FacebookManager.launchedOnce = tempFacebookLaunchedOnce;


        Global.isFirstSpinDoneThenResetForAd = tempIsFirstSpinDoneThenReset;

        AdManager.isTimerStartedForCruseRoyalFreeSpin = tempIsTimerStartedForCruse;

        AdManager.startTimeForResetFreeSpinAdStr = tempTimeStr;
        Global.IsFirstLaunch = tempIsFirstLaunch;
        Global.isFreshUserAwardedWithGems = tempIsFreshUserAwardedWithGems;


        // Clears the entries of the cloud-saved app state, when one exists.
        if (Miveria.PBManager.appStateSavedInCloud != null)
        {
            Miveria.PBManager.appStateSavedInCloud.entries.Clear();
        }


        // Writes the downloaded-city flags back into PlayerPrefs and reloads each one from there,
        // so they persist past the wipe.
        for (int i = 0; i < _citiesDownloaded.Length; i++)
        {
            PlayerPrefsX.SetBool("citiesDownloaded" + i, _citiesDownloaded[i]);
            Global.citiesDownloaded[i] = PlayerPrefsX.GetBool("citiesDownloaded" + i);
        }
        Game.SaveBundleVersionAfterReset();
        // Takes the language from the system setting. setlanguageOnce and the Google Play flag are
        // restored after this call.
        ResettingLanguage();
        Global.setlanguageOnce = _PreviouslanguageSelected;
        Global.isGoogleplayLoggedinOnce = is_g_LoggedIn;

        // Forces missions and achievements to load again. Achievements are cleared in memory
        // first, and then LoadCustomAchievements runs against the wiped prefs.
        MissionSystemManager.isMissionLoaded = false;
        CustomAchievementsManager.isAchievementsLoaded = false;
        Global.allLevelComplete = false;
        //Cleared all achievements

        for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
        {
            CustomAchievementsManager.customAchievements[i].isUnlocked = false;
            CustomAchievementsManager.customAchievements[i].isClaimed = false;
            CustomAchievementsManager.customAchievements[i].currentProgress = 0;
        }
        CustomAchievementsManager.LoadCustomAchievements();

        NotificationManager.firedChallengeNotification1 = false;
        NotificationManager.firedChallengeNotification2 = false;
        // Remote data is reset, and cloud games deleted, only when there is a connection.
        // isResetDone is set either way.
        if (MenuSystem.CheckInternetConnection()) {
            Miveria.PBManager.instance.ResetDataCompletely ();
            GoogleCloudSave.instance.DeleteAllCloudGames();
            GooglePlayServices.isLoadCalled = true;
        }
        GooglePlayServices.isResetDone = true;
        Global.isGamePlayState = false;



        SessionHandler.isServerTimeFetched = false;
        //Experience reset
        PlayerExperience.PX = 0;
        // Experience goes back to 0 points at level 1, with the initial XP target from
        // UpgradeManager.
        PlayerExperience.PL = 1;
        PlayerExperience.lastTarget = UpgradeManager.playerXP.initialTarget;

        // From here the per-level and lifetime gameplay counters in Global are zeroed or set
        // false, grouped by city. A change to one group has to be made in OnClickReset too, since
        // that method repeats this list.
        Global.noOfPastaServedInALevel = 0;
        Global.totalNoOfRedPastaServed = 0;
        Global.noOfCheeseCakeServedInALevel = 0;
        Global.noOfCustomerWhoPayedTipInALevel = 0;
        Global.isCustomerLost = false;
        Global.noOfCoffeeServedIn3Seconds = 0;
        Global.noOfCoffeeServedIn5Seconds = 0;
        Global.noOfCustomersLostInALevel = 0;
        Global.totalTipRecievedInALevel = 0;
        Global.totalNumberOfRedPastaSauceBurnt = 0;
        Global.discardDishesIntoDustbinInALevel = 0;
        Global.noOfLevelCompletedInADay = 0;
        Global.isDishBurned = false;
        UpgradeManager.extraTipAmount = 0;
        Global.noOfHappyCustomer = 0;
        Global.isEarningDifferenceFromTargetIs200 = false;
        Global.isEarnedFromStoreFreeSection = false;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
        Global.noOfCustomerServedWearingGlasses = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;

        Global.NoOfCucumberFrescaServed = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
        Global.totalNoOfCoffeeServed = 0;
        Global.totalNoCustomersLost = 0;
        Global.totalNoOfDishesBurned = 0;
        Global.totalCoinsEarnedThroughoutTheGame = 0;
        Global.totalTipsEarned = 0;
        Global.noOfDaysPlayerPlayed = 0;
        Global.totalCoinsSpent = 0;
        Global.totalGemsSpent = 0;
        Global.totalNoOfTimesLevelFailed = 0;
        Global.totalCoinsCollectedFromDailyReward = 0;
        Global.totalGemsCollectedFromDailReward = 0;
        Global.totalNoOfDrinksServed =0;
        Global.totalNoOfChickenWingsServed = 0;
        Global.totalNoOfCustomersServed = 0;
        Global.noOfLevelClearedWithoutBurningDishInARow = 0;
        Global.totalCoinsCollectedByCompletingTask = 0;
        Global.noOfAnyLevelClearedWithoutLosingCustomer = 0;

   //___________________________________________city2_____________________________________________________     
        Global.isdifferentPizzaOnTableTop = false;
        // City 2 counters and flags.
        Global.noOfLemonIcedTeaServedIn7Seconds = 0;
        Global.upgradeCostForMission = 0;

        Global.isPastasInAllPlates = false;
        Global.isMainDishMadeInKitchen = false;

        Global.isDishDumpInDustbinWhileEarningZero = false;

        Global.noOfPizzaServedIn5Seconds = 0;
        Global.noOfPizzaServedIn10Seconds = 0;
        Global.noOfChickenWingsServedIn8Seconds = 0;
        Global.TotalNoOfPeachIcedTeaServed = 0;
        Global.noOfChocolateTruffleServedInALevel = 0;
        Global.noOfChocolateTruffleOrderedInALevel = 0;
        Global.totalNoOfChocolateTruffleServed = 0;
        Global.noOfQuesadillaServedIn4Seconds = 0;
        Global.noOfSmoothiesServedIn7Seconds = 0;
        Global.noOfQuesadillaServedIn10Seconds = 0;
        Global.noOfChimichangaServedIn6Seconds = 0;

        Global.isCollectMoneyOf4PeopleFromLeftToRight = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false; 
        Global.isFillTheTabletopWithDifferentDishes = false;

        Global.isFillTheTabletopWithDifferentAsianDishes = false;
        Global.isCollectTipFromEveryCustomer = false;
        Global.isCollectTipFromEveryCustomerInTapas = false;
        Global.isCollectTipFromEveryCustomerInMexican = false;

        Global.leaveBurntMealMoreThanAMinute = false;
        Global.noOfCustomersGaveTipInALevel = 0;
        Global.isCustomerWentSad = false;
        Global.noOfKidServedInALevel = 0;
        Global.isEveryBakeryAppUpgrdToLv1 = false;

        Global.noOfCakeServedIn5Seconds = 0;
        Global.noOfHotCholteServedIn5sec = 0;
        Global.TotalNoOfCoinsCollectedFromRTtoLT = 0;
        Global.TotalNoOfCakesServedIn8Sec = 0;
        Global.isdifferentCakeOnTableTop = false;
        Global.isdifferentCakeOnTableTop = false;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.totalNoOfDrinksServed = 0;
        Global.noOfKidServedInALevel = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.isGrillEmptyFor5Sec = false;
        Global.is4CoinsPickedInASec = false;
        Global.isSandwichMadewithAllIngredients = false;
        // CookiesCount is set to 8, not zero.
        Global.CookiesCount = 8;
        Global.noOfCookiesServed = 0;
        Global.NoOfMainDishesServedInSandwichStreet = 0;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.noOfKidServedInSandwichStreetALevel = 0;
        Global.totalNoOfDrinksServedInSandwichStreet = 0;
        Global.isCustomerWentSad = false;
        Global.waffleKeepOnTableTimeInSec = 0;
        Global.noOfKidServedInALevel = 0;
        Global.totalNoOfWaffleServed = 0;
        Global.totalNoOfCakeBaked = 0;
        Global.RepetALevelRightAfterPlayingIt = 0;

        Global.noOfCakeServedWithCherry = 0;
        Global.noOfGreenTeaServedIn8Seconds = 0;
        Global.noOfTofuServedIn7Seconds = 0;
        Global.noOfPuddingServedIn2Seconds = 0;
        Global.customersComingOrederInAsianStreat = 0;
        Global.isCollectTipFromEveryCustomerInAsian = false;
           
   //_________________________________________city6_______________________________________________________________
        
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            // Locks every city from index 1 upward. Index 0 is left as it is.
            Global.citiesUnlocked[i] = false;
        }
        Global.isCollectTipFromEveryCustomerInBBQ = false;
   
        Global.NoOfCucumberFrescaServed = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;

        Global.NoOfBBQPorkChopServed = 0;
        Global.noOfBBQCornDogsServe3In6Seconds = 0;
        Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
        Global.noOfBBQRootBeersServe3In6Seconds = 0;
        Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;

        
   //_________________________________________city3 breakfast_______________________________________________________________

        Global.noOfBreakfastCustomerServeIn1Seconds = 0;
        // Breakfast city counters, unlock counts and auto-cooker flags.
        Global.noOfBreakfast2EggsServeIn3Seconds = 0;
        Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
        Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
        Global.noOfBreakfast4SausageServeIn6Seconds = 0;
        Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
        Global.noOfWomenServedInALevelBreakFast = 0;
        Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = false;
        Global.isBreakfastEggPanEmptyFor6Sec = false;
        Global.sausageKeepOnTableTimeInSec = 0;
        Global.NoOfBreakfastPanCakeServed = 0;

        Global.NoOfBreakfastIngredientsServed = 0;
        Global.BreakfastDanishPastryUnlock = 0;
        Global.PancakeUnlocked = 0;
        Global.BaconUnlocked = 0;
        Global.SausageUnlocked = 0;
        Global.BakedBeanUnlocked = 0;
        Global.NoOfCornPancakeServed = 0;
        Global.NoOfCustomersServedInBreakfast = 0;
        Global.isAutoCookerEnabledForBreakfast = false;
        Global.isAutoCookerPurchasedForBreakFast = false;
        Global.isAutoCookerUnlockedForBreakFast = false;
        Global.isAutoCookerPurchasedTimerEndBreakFast = false;
        Global.isLevelCompleteUsingOneTableTop = false;


   //_________________________________IceCream city 5________________________________________________________________

        Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
        // Ice cream city counters and auto-cooker flags.
        Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
        Global.noOfWaffleMade3In7Seconds = 0;
        Global.isAutoCookerEnabledForIceCream = false;
        Global.isAutoCookerPurchasedForIceCream = false;
        Global.isAutoCookerUnlockedForIceCream = false;
        Global.isAutoCookerPurchasedTimerEndIceCream = false;

        Global.noOfServe3BubbleTeasIn5Seconds = 0;
        Global.isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger = false;

        CustSupport.isCityUnlockedUsingCustomerSupport = false;
        Global.NoOfCodServed = 0;
        Global.NoOfCrumpetServed = 0;
        Global.NoOfCherryTartServed = 0;
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            // Same lock loop as above, with the same result.
            Global.citiesUnlocked[i] = false;
        }
        Global.levelAllStars.Clear();
        Global.ResetFlurryData();

        // Both sound flags end up true here, which overrides the values restored from the snapshot
        // earlier.
        Global.isSfxOn = true;
        Global.isBGMusicOn = true;



        PitchSystem.canShowStarterPack = false;
        PitchSystem.CanShowCityUnlockedPitch = false;
        PitchSystem.IsStarterPackTimerEnded = false;
        PitchSystem.IsStarterPackTimerStarted = false;
        PitchSystem.IsStarterPackShown = false;
        PauseMenuState.isGamePause = false;
        CitySelectionState.isChallengeTimerEnd = false;
        CitySelectionState.isChallengeOverPopUpShown = false;
        SeasonalEventManager.isSeasonalEventRunning = false;
        SeasonalEventManager.IsSeasonalEventClicked = 0;
        SoundManager.instance.StopBGSound();
        for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
        {
            // Every city's latest unlocked level goes back to 1.
            Global.latestLevelUnlocked[i] = 1;

        }
        if (SeasonalEventManager.instance != null)
        {
            SeasonalEventManager.instance.ResetSeasonalVariable();
        }
        // Language is taken from the system setting again, after all other resets.
        ResettingLanguage();
        resetConfirmScreen.SetActive(false);
        settingScreen.transform.parent.gameObject.SetActive(false);
        settingScreen.SetActive(false);
        Global.LoadCurrentLevelOfCities();


        PauseMenuState.isGamePause = false;

        // Restores both granted flags when the permission check at the start passed.
        if(ServerDataHandler.isPermissionGranted)
        {
            NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
            NukePermissionGranter.isGrantedGetAccountsPermission = true;
        }

        // FTUE flags come from entries 1 to 3 of ftue_temp_container, and seg_container is copied
        // from seg_temp_container. Both temp arrays are only read here.
        Global.IsFTUE028_WhiteSaucePastaFTUEDone = Global.ftue_temp_container[1];
        Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = Global.ftue_temp_container[2];
        Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done = Global.ftue_temp_container[3];

        // The daily reward first-launch date becomes the current local time.
        DailyRewardSystem.firstLaunchDate = System.DateTime.Now;

        for (int i = 0; i < Global.seg_container.Length; i++)
        {
            Global.seg_container[i] = Global.seg_temp_container[i];
        }

        // Puts the menu system in the main menu state with false as its second argument, then
        // loads AgreementScene.
        MenuSystem.instance.changeState(StateID.MainMenuState, false);
        SceneManager.LoadScene("AgreementScene");
    }

	/// <summary>
	/// Plays the tap sound and runs the action in a coroutine, so the action starts only after that
	/// sound has finished.
	/// </summary>
	public void SocialButtonClick(int index)
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		StartCoroutine(SocialEvents(index));
	}
		
	IEnumerator SocialEvents(int buttonIndex)
	{
		// Waits until the SFX source is no longer playing, so the tap sound is heard in full
		// before a login screen or mail app takes over.
		yield return new WaitUntil(() => !(SoundManager.instance.sfxSource.isPlaying));
		// Marks the settings screen as the source for whatever reads Global.invokedFromState next.
		Global.invokedFromState = "SettingsScreen";
		switch (buttonIndex)
		{
			//Google Play
			case 0:
			  // Google Play: logs in when not authenticated, after an internet check, and signs
			  // out otherwise. With no connection, the no-internet popup is shown and the break
			  // leaves the switch, but CorrectImagePositions after the switch still runs.
			  if (!Social.localUser.authenticated) {
					if (!MenuSystem.CheckInternetConnection()) {
						MainMenuState.instance.ShowNoInternetPopup ();
						break;
					}

					GooglePlayServices.instance.LogIn ();
					ScriptLocalize.info.CorrectImagePositions ();
				} else {
					GooglePlayServices.instance.SignOut ();
				}

				break;


			//FB
			case 1:
			 // Facebook: starts a login tagged SettingFBLogin. Background music is played when
			 // offline and stopped when online. A logged-in user is logged out instead. Update
			 // swaps the buttons once the login state actually changes.
			 if (!FB.IsLoggedIn)
				{
					Global.sourceType = "SettingFBLogin";
					FacebookManager.instance.CallFBLogin(0);
					ScriptLocalize.info.CorrectImagePositions();
					if (!MenuSystem.CheckInternetConnection ()) {
						SoundManager.instance.PlayBGSound (SoundState.BG_MUSIC_MAIN);
					} else {
						SoundManager.instance.StopBGSound ();
					}
				}
				else
				{
					FacebookManager.instance.Logout();
				}
				break;

			//MAIL
			case 2:
				// Support mail: fills the MailText template with time, version, platform, device,
				// ids, tokens and a suggested time, then opens a mailto link.
				TextAsset file = Resources.Load("MailText") as TextAsset;
				if (file == null)
				{
					file = Resources.Load("MailText") as TextAsset;
				}
				string emailBody = file.text;

				string tempData = new string(
					SystemInfo.deviceUniqueIdentifier.ToCharArray().Where(c => char.IsDigit(c)).ToArray()
				);

				// Same digit splitting as SendMailForDeleteProfile, but with 8-digit parts. For
				// example, 20 digits get separators at 8 and 17, giving parts of 8, 8 and 4
				// digits.
				int deviceIdLength = 8;
				int partCount = tempData.Length / deviceIdLength;
				for (int i = 0; i < partCount; i++)
				{
					int tempInsertPos = deviceIdLength * (i + 1) + i;
					if (tempInsertPos < tempData.Length)
						tempData = tempData.Insert(tempInsertPos, "|");
				}
				string[] tempDataArray = tempData.Split('|');
				for (int i = 0; i < tempDataArray.Length; i++)
				{
					double tempValue = double.Parse(tempDataArray[i]);
					switch (i)
					{
						case 0:
							Global.udidForAmazonaPart1 = tempValue;
							break;
						case 1:
							Global.udidForAmazonaPart2 = tempValue;
							break;
						case 2:
							Global.udidForAmazonaPart3 = tempValue;
							break;
						case 3:
							Global.udidForAmazonaPart4 = tempValue;
							break;
					}
				}

				// Leading zeros within each part are lost in this concatenation, as in the
				// deletion mail.
				string uuid = Global.udidForAmazonaPart1.ToString() + Global.udidForAmazonaPart2.ToString() +
								Global.udidForAmazonaPart3.ToString() + Global.udidForAmazonaPart4.ToString();
				// Local time here, unlike the UTC time in the deletion mail.
				emailBody = emailBody.Replace("ReplaceTime", System.DateTime.Now.ToString());
				emailBody = emailBody.Replace("ReplaceGameVersion", ServerDataHandler.instance.buildVersionNumber.ToString());
				emailBody = emailBody.Replace("ReplacePlatform", "" + SystemInfo.operatingSystem);
				emailBody = emailBody.Replace("ReplaceDevice", "" + SystemInfo.deviceModel);
				emailBody = emailBody.Replace("ReplaceUIID", "" + uuid);
				emailBody = emailBody.Replace("ReplaceFBID", "" + FacebookManager.userId);
				emailBody = emailBody.Replace("ReplaceGoogleID", "" + Social.localUser.id);
				emailBody = emailBody.Replace("ReplaceFCMRegisterationID", "" + FirebaseAnalyticsEvents.FirebaseToken);
				emailBody = emailBody.Replace("ReplaceGAID", "" + Global.guID);

                if (Miveria.PBManager.User != null)
                {
                    emailBody = emailBody.Replace("ReplaceUserMode", "" + Miveria.PBManager.User.mode);
                    emailBody = emailBody.Replace("ReplaceUserID", "" + Miveria.PBManager.User.id);
                }


                // Session data is saved first. CalculateOptimalTime is then asked for a value
                // based on this time tomorrow.
                SessionHandler.instance.SaveSessionData ();

				// CalculateOptimalTime returns seconds, and optimalTime is now plus those seconds.
				// Subtracting now gives the same seconds back, so the token shows now plus that
				// count. For 7200 it shows about two hours from now.
				DateTime optimalTime = DateTime.Now.AddSeconds (SessionHandler.instance.CalculateOptimalTime (DateTime.Now.AddDays (1)));
				TimeSpan currentUtcOffset=System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
				double currentTimeZoneOffset = currentUtcOffset.TotalSeconds;
				TimeSpan optimalTimeDifference=optimalTime-DateTime.Now;

				double diff=optimalTimeDifference.TotalSeconds;
				emailBody=emailBody.Replace("ReplaceOptimalTime",""+Convert.ToString(DateTime.Now.AddSeconds(diff)));

				// Escapes the recipient and opens the mail link with the mailSubject field as its
				// subject.
				string emailSubject = WWW.EscapeURL(sendMailTo);
				Application.OpenURL("mailto:" + emailSubject + "?subject=" + mailSubject + "&body=" + emailBody);

				break;
		}
		// Runs after every case, including the offline Google Play case.
		ScriptLocalize.info.CorrectImagePositions();

	}

    /// <summary>
    /// Resets all progress. It is called by name through Invoke one second after the reset is
    /// confirmed, so renaming it breaks that call. It repeats the snapshot, wipe and restore steps
    /// of OnClickConfirmDeleteProfile, and also keeps IsAgreementPopUpShown. It leaves Facebook
    /// logged in, sends no mail, and chooses its next scene from the demo flag.
    /// </summary>
    public void OnClickReset()
    {
		// Raised before the wipe and not lowered in this method. The permission check below sets
		// ServerDataHandler.isPermissionGranted only when both permissions are granted or marked
		// never-ask.
		Global.skipSaveWhenReset = true;
		if (NukePermissionGranter.isGrantedWriteExternalStoragePermission || NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
		{
			if (NukePermissionGranter.isGrantedGetAccountsPermission || NukePermissionGranter.isNeverAskGetAccountsPermission)
			{
				ServerDataHandler.isPermissionGranted = true;
			}
		}

		//level, costs
		//Get gplay, FB logged In

		bool is_g_LoggedIn = Global.isGoogleplayLoggedinOnce;
		// Start of the snapshot of values that must survive PlayerPrefs.DeleteAll. It is the same
		// set as in OnClickConfirmDeleteProfile, plus IsAgreementPopUpShown.
		bool _PreviouslanguageSelected = Global.setlanguageOnce;
		MenuSystem.gameTimer = 0;
		bool[] _citiesDownloaded = new bool[Global.citiesDownloaded.Length];
		for (int i=0;i<_citiesDownloaded.Length;i++){
			_citiesDownloaded[i] = Global.citiesDownloaded[i];

		}


		bool tempIsFreshUserAwardedWithGems = Global.isFreshUserAwardedWithGems;
		bool tempIsFirstLaunch = Global.IsFirstLaunch;

		bool tempFacebookLaunchedOnce = FacebookManager.launchedOnce;
		bool tempIsTimerStartedForCruse = AdManager.isTimerStartedForCruseRoyalFreeSpin;
		string tempTimeStr = AdManager.startTimeForResetFreeSpinAdStr;
		bool tempIsFirstSpinDoneThenReset = Global.isFirstSpinDoneThenResetForAd;

		bool tempOW_Engagement_1 = Global.ow_engagement_1;

		bool tempOW_Engagement_2 = Global.ow_engagement_2;

		bool tempOW_Engagement_3 = Global.ow_engagement_3;

		bool tempIsSfxOn = Global.isSfxOn;

		bool tempIsBGOn = Global.isBGMusicOn;

		string prev_LocalMode = Miveria.PBManager.PreviousPBLoginMode;
		bool savedPBMigrationDoneEventCalled = Miveria.PBManager.IsMigrationDoneEventCalled;

		bool isRewarGivenForDataLoss = Global.isRewardGivenForDataLoss;

        int noOfPurchaseDone = Global.noOfPurchasesDone;

		// Kept only in this reset path, so the agreement popup state survives the wipe.
		bool tempIsAgreementPopUpShown = Global.IsAgreementPopUpShown;

        bool tempPreviousDemoState = ServerDataHandler.OpenDemoLevel;


        // Deletes every PlayerPrefs key. Everything after this line restores the snapshot or sets
        // explicit defaults.
        PlayerPrefs.DeleteAll();


        ServerDataHandler.OpenDemoLevel = tempPreviousDemoState;
        GameData.isAllGameDataInit = false;
		Global.noOfPurchasesDone = noOfPurchaseDone;
		Global.IsAgreementPopUpShown = tempIsAgreementPopUpShown;
		Global.isRewardGivenForDataLoss = isRewarGivenForDataLoss;
		UpgradeManager.ResetUpgradeLevel ();
		UpgradeManager.ResetObject ();
		MissionSystemManager.ResetMissions ();

		Miveria.PBManager.IsMigrationDoneEventCalled = savedPBMigrationDoneEventCalled;
		Miveria.PBManager.PreviousPBLoginMode = prev_LocalMode;
		Global.isSfxOn = tempIsSfxOn;
		Global.isBGMusicOn = tempIsBGOn;
		// Payer type always returns to NonPayer, although the purchase count was restored.
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;
		Global.ow_engagement_1 = tempOW_Engagement_1;
		Global.ow_engagement_2 = tempOW_Engagement_2;
		Global.ow_engagement_3 = tempOW_Engagement_3;

        
        FacebookManager.launchedOnce = tempFacebookLaunchedOnce;


        Global.isFirstSpinDoneThenResetForAd = tempIsFirstSpinDoneThenReset;

        AdManager.isTimerStartedForCruseRoyalFreeSpin = tempIsTimerStartedForCruse;

        AdManager.startTimeForResetFreeSpinAdStr = tempTimeStr;
		Global.IsFirstLaunch = tempIsFirstLaunch;
		Global.isFreshUserAwardedWithGems = tempIsFreshUserAwardedWithGems;

		if (Miveria.PBManager.appStateSavedInCloud!=null)
		{
			Miveria.PBManager.appStateSavedInCloud.entries.Clear();
		}


		// Writes the downloaded-city flags back to PlayerPrefs and reloads them, so they persist
		// past the wipe.
		for (int i=0;i<_citiesDownloaded.Length;i++){
			PlayerPrefsX.SetBool ("citiesDownloaded" + i,_citiesDownloaded[i]);
			Global.citiesDownloaded [i] = PlayerPrefsX.GetBool ("citiesDownloaded" + i);
		}
		Game.SaveBundleVersionAfterReset ();
		// System language is applied, and then the language-set flag and the Google Play flag are
		// restored.
		ResettingLanguage ();
		Global.setlanguageOnce =  _PreviouslanguageSelected;
		Global.isGoogleplayLoggedinOnce = is_g_LoggedIn;

		MissionSystemManager.isMissionLoaded = false;
		CustomAchievementsManager.isAchievementsLoaded = false;
		Global.allLevelComplete = false;
		//Cleared all achievements

		for (int i=0;i< CustomAchievementsManager.noOfAchievements;i++)
		{
			// Achievements are cleared in memory, then reloaded from the wiped prefs.
			CustomAchievementsManager.customAchievements[i].isUnlocked = false;
			CustomAchievementsManager.customAchievements[i].isClaimed = false;
			CustomAchievementsManager.customAchievements[i].currentProgress = 0;
		}
		CustomAchievementsManager.LoadCustomAchievements ();

		NotificationManager.firedChallengeNotification1 = false;
		NotificationManager.firedChallengeNotification2 = false;
		// Remote reset and cloud deletion happen only with a connection. isResetDone is set
		// regardless.
		if (MenuSystem.CheckInternetConnection()) {
			Miveria.PBManager.instance.ResetDataCompletely ();
			GoogleCloudSave.instance.DeleteAllCloudGames();
			GooglePlayServices.isLoadCalled = true;
		}
		GooglePlayServices.isResetDone = true;
		Global.isGamePlayState = false;


		SessionHandler.isServerTimeFetched = false;
		//Experience reset
		PlayerExperience.PX=0;
		// Experience returns to 0 points at level 1, with the initial target.
		PlayerExperience.PL = 1;
		PlayerExperience.lastTarget = UpgradeManager.playerXP.initialTarget;

		// Gameplay counters and flags in Global are zeroed here, in the same list as
		// OnClickConfirmDeleteProfile.
		Global.noOfPastaServedInALevel=0;
		Global.totalNoOfRedPastaServed=0;
		Global.noOfCheeseCakeServedInALevel=0;
		Global.noOfCustomerWhoPayedTipInALevel=0;
		Global.isCustomerLost=false;
		Global.noOfCoffeeServedIn3Seconds=0;
		Global.noOfCoffeeServedIn5Seconds=0;
		Global.noOfCustomersLostInALevel=0;
		Global.totalTipRecievedInALevel=0;
		Global.totalNumberOfRedPastaSauceBurnt=0;
		Global.discardDishesIntoDustbinInALevel=0;
		Global.noOfLevelCompletedInADay=0;
		Global.isDishBurned=false;
		UpgradeManager.extraTipAmount=0;
		Global.noOfHappyCustomer=0;
		Global.isEarningDifferenceFromTargetIs200=false;
		Global.isEarnedFromStoreFreeSection = false;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutively=0;
		Global.noOfCustomerServedWearingGlasses=0;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
            
        Global.NoOfCucumberFrescaServed = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerTapas=0;
        Global.totalNoOfCoffeeServed=0;
        Global.totalNoCustomersLost=0;
        Global.totalNoOfDishesBurned=0;
        Global.totalCoinsEarnedThroughoutTheGame=0;
        Global.totalTipsEarned=0;
        Global.noOfDaysPlayerPlayed=0;
        Global.totalCoinsSpent=0;
        Global.totalGemsSpent=0;
        Global.totalNoOfTimesLevelFailed=0;
        Global.totalCoinsCollectedFromDailyReward=0;
        Global.totalGemsCollectedFromDailReward=0;
        Global.totalNoOfDrinksServed =0;
        Global.totalNoOfChickenWingsServed = 0;
        Global.totalNoOfCustomersServed = 0;
        Global.noOfLevelClearedWithoutBurningDishInARow=0;
        Global.totalCoinsCollectedByCompletingTask = 0;
        Global.noOfAnyLevelClearedWithoutLosingCustomer = 0;

   //___________________________________________city2_____________________________________________________     
        Global.isdifferentPizzaOnTableTop = false;
        Global.noOfLemonIcedTeaServedIn7Seconds = 0;
        Global.upgradeCostForMission=0;

        Global.isPastasInAllPlates=false;
        Global.isMainDishMadeInKitchen=false;

        Global.isDishDumpInDustbinWhileEarningZero = false;

        Global.noOfPizzaServedIn5Seconds = 0;
        Global.noOfPizzaServedIn10Seconds = 0;
        Global.noOfChickenWingsServedIn8Seconds = 0;
        Global.TotalNoOfPeachIcedTeaServed = 0;
        Global.noOfChocolateTruffleServedInALevel = 0;
        Global.noOfChocolateTruffleOrderedInALevel = 0;
        Global.totalNoOfChocolateTruffleServed = 0;
        Global.noOfQuesadillaServedIn4Seconds = 0;
        Global.noOfSmoothiesServedIn7Seconds =0;
        Global.noOfQuesadillaServedIn10Seconds = 0;
        Global.noOfChimichangaServedIn6Seconds = 0;

        Global.isCollectMoneyOf4PeopleFromLeftToRight = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false; 
        Global.isFillTheTabletopWithDifferentDishes = false;

        Global.isFillTheTabletopWithDifferentAsianDishes = false;
        Global.isCollectTipFromEveryCustomer = false;
        Global.isCollectTipFromEveryCustomerInTapas = false;
        Global.isCollectTipFromEveryCustomerInMexican = false;

        Global.leaveBurntMealMoreThanAMinute = false;
        Global.noOfCustomersGaveTipInALevel = 0;
        Global.isCustomerWentSad = false;
        Global.noOfKidServedInALevel = 0;
        Global.isEveryBakeryAppUpgrdToLv1 = false;

        Global.noOfCakeServedIn5Seconds = 0;
        Global.noOfHotCholteServedIn5sec = 0;
        Global.TotalNoOfCoinsCollectedFromRTtoLT = 0;
        Global.TotalNoOfCakesServedIn8Sec =0;
        Global.isdifferentCakeOnTableTop = false;
        Global.isdifferentCakeOnTableTop = false;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.totalNoOfDrinksServed = 0;
        Global.noOfKidServedInALevel = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.isGrillEmptyFor5Sec = false;
        Global.is4CoinsPickedInASec = false;
        Global.isSandwichMadewithAllIngredients = false;
        Global.CookiesCount = 8;
        Global.noOfCookiesServed = 0;
        Global.NoOfMainDishesServedInSandwichStreet = 0;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.noOfKidServedInSandwichStreetALevel = 0;
        Global.totalNoOfDrinksServedInSandwichStreet = 0;
        Global.isCustomerWentSad = false;
        Global.waffleKeepOnTableTimeInSec = 0;
        Global.noOfKidServedInALevel = 0;
        Global.totalNoOfWaffleServed = 0;
        Global.totalNoOfCakeBaked = 0;
        Global.RepetALevelRightAfterPlayingIt = 0;

        Global.noOfCakeServedWithCherry = 0;
        Global.noOfGreenTeaServedIn8Seconds = 0;
        Global.noOfTofuServedIn7Seconds = 0;
        Global.noOfPuddingServedIn2Seconds = 0;
        Global.customersComingOrederInAsianStreat = 0;
        Global.isCollectTipFromEveryCustomerInAsian = false;
           
   //_________________________________________city6_______________________________________________________________
        
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            // Locks every city from index 1 upward and leaves index 0 as it is. The loop is
            // repeated further down with the same effect.
            Global.citiesUnlocked[i] = false;
        }
        Global.isCollectTipFromEveryCustomerInBBQ = false;
   
        Global.NoOfCucumberFrescaServed = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;

        Global.NoOfBBQPorkChopServed = 0;
        Global.noOfBBQCornDogsServe3In6Seconds=0;
        Global.noOfBBQPork_N_ZucchiniServedIn10Seconds=0;
        Global.noOfBBQRootBeersServe3In6Seconds=0;
        Global.noOfBBQMac_N_CheeseServe3In6Seconds=0;

        
   //_________________________________________city3 breakfast_______________________________________________________________

        Global.noOfBreakfastCustomerServeIn1Seconds = 0;
        Global.noOfBreakfast2EggsServeIn3Seconds = 0;
        Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
        Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
        Global.noOfBreakfast4SausageServeIn6Seconds = 0;
        Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
        Global.noOfWomenServedInALevelBreakFast = 0;
        Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = false;
        Global.isBreakfastEggPanEmptyFor6Sec = false;
        Global.sausageKeepOnTableTimeInSec = 0;
        Global.NoOfBreakfastPanCakeServed = 0;

        Global.NoOfBreakfastIngredientsServed = 0;
        Global.BreakfastDanishPastryUnlock = 0;
        Global.PancakeUnlocked = 0;
        Global.BaconUnlocked = 0;
        Global.SausageUnlocked = 0;
        Global.BakedBeanUnlocked = 0;
        Global.NoOfCornPancakeServed = 0;
        Global.NoOfCustomersServedInBreakfast = 0;
        Global.isAutoCookerEnabledForBreakfast = false;
        Global.isAutoCookerPurchasedForBreakFast = false;
        Global.isAutoCookerUnlockedForBreakFast = false;
        Global.isAutoCookerPurchasedTimerEndBreakFast = false;
        Global.isLevelCompleteUsingOneTableTop = false;


   //_________________________________IceCream city 5________________________________________________________________

        Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
        Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
        Global.noOfWaffleMade3In7Seconds = 0;
        Global.isAutoCookerEnabledForIceCream = false;
        Global.isAutoCookerPurchasedForIceCream = false;
        Global.isAutoCookerUnlockedForIceCream = false;
        Global.isAutoCookerPurchasedTimerEndIceCream = false;

        Global.noOfServe3BubbleTeasIn5Seconds = 0;
        Global.isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger = false;

        CustSupport.isCityUnlockedUsingCustomerSupport = false;
        Global.NoOfCodServed = 0;
        Global.NoOfCrumpetServed = 0;
        Global.NoOfCherryTartServed = 0;
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            Global.citiesUnlocked[i] = false;
        }
        Global.levelAllStars.Clear();
        Global.ResetFlurryData();

        // Sound flags end up true, overriding the snapshot values restored above.
        Global.isSfxOn = true;
        Global.isBGMusicOn = true;


        PitchSystem.canShowStarterPack = false;
        PitchSystem.CanShowCityUnlockedPitch = false;
        PitchSystem.IsStarterPackTimerEnded = false;
        PitchSystem.IsStarterPackTimerStarted = false;
        PitchSystem.IsStarterPackShown = false;
        PauseMenuState.isGamePause = false;
        CitySelectionState.isChallengeTimerEnd = false;
        CitySelectionState.isChallengeOverPopUpShown = false;
        SeasonalEventManager.isSeasonalEventRunning = false;
        SeasonalEventManager.IsSeasonalEventClicked = 0;
        SoundManager.instance.StopBGSound();
        for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
        {
            // Every city's latest unlocked level goes back to 1.
            Global.latestLevelUnlocked[i] = 1;

        }
        if (SeasonalEventManager.instance != null)
        {
            SeasonalEventManager.instance.ResetSeasonalVariable();
        }
        // Language is re-derived from the system setting after all other resets.
        ResettingLanguage();
		// Hides the confirmation panel and the settings panel with its parent before the scene
		// changes.
		resetConfirmScreen.SetActive (false);
		settingScreen.transform.parent.gameObject.SetActive(false);
		settingScreen.SetActive(false);
		Global.LoadCurrentLevelOfCities ();


        PauseMenuState.isGamePause = false;

		// Restores both granted flags when the permission check at the start passed.
		if(ServerDataHandler.isPermissionGranted)
		{
			NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
			NukePermissionGranter.isGrantedGetAccountsPermission = true;
		}

        // FTUE flags come from entries 1 to 3 of ftue_temp_container, and seg_container is copied
        // from seg_temp_container.
        Global.IsFTUE028_WhiteSaucePastaFTUEDone = Global.ftue_temp_container[1];
        Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = Global.ftue_temp_container[2];
        Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done = Global.ftue_temp_container[3];

        DailyRewardSystem.firstLaunchDate = System.DateTime.Now;

        for (int i = 0; i < Global.seg_container.Length; i++)
        {
            Global.seg_container[i] = Global.seg_temp_container[i];
        }

		// Clears every load-target flag, including the loadLevelResetScreen set on confirmation,
		// before the next scene is chosen.
		Global.loadCitySelectionStateFromIngame = false;
		Global.loadCitySelectionState = false;
		Global.loadInteriorUpgradeScreen = false;
		Global.loadExteriorUpgradeScreen = false;
		Global.loadLevelSelectionScreen = false;
		Global.loadLevelResetScreen = false;

        Debug.Log("ServerDataHandler.OpenDemoLevel + + + + + + + + " + ServerDataHandler.OpenDemoLevel);
        // Demo path: opens City1 with the level selection flag raised, pasta and coffee onboarding
        // marked done and the demo marked completed. It then clears OpenDemoLevel, so the next
        // reset takes the other branch. Without the demo flag, the main menu state is set and
        // AgreementScene is loaded.
        if (ServerDataHandler.OpenDemoLevel)
        {
            Debug.Log("It Should Not Be Here ******************************************");
            Global.loadLevelSelectionScreen = true;
            Global.loadInteriorUpgradeScreen = false;
            Global.loadExteriorUpgradeScreen = false;
            Global.isGamePlayState = false;
            ServerDataHandler.OpenDemoLevel = false;
            Global.isPastaOnBoardingDone = true;
            Global.isCoffeeOnBoardingDone = true;
            Global.IsDemoLevelCompleted = true;
            SceneManager.LoadScene("City1");

        }
        else
        {
            Debug.Log("Came Here ******************************************");
            MenuSystem.instance.changeState(StateID.MainMenuState, false);
            SceneManager.LoadScene("AgreementScene");
        }
	}

	/// <summary>
	/// Reset confirmation popup: index 0 confirms and index 1 cancels. Any other index only plays
	/// the tap sound.
	/// </summary>
	public void OnClickResetConfirmEvent(int buttonIndex)
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch(buttonIndex)
		{
			case 0:
			// Raises the static reset flag before the delayed reset starts.
			isReset = true;
			// When the game is paused, the in-game HUD, its parent and the gameplay object are
			// hidden first.
			if (PauseMenuState.isGamePause)
			    {
					MenuSystem.instance.GetComponent<InGameState>().inGameHUD.transform.parent.gameObject.SetActive(false);
					MenuSystem.instance.GetComponent<InGameState>().inGameHUD.SetActive(false);
					MenuSystem.instance.GetComponent<InGameState>().gamePlay.SetActive(false);
			     }

				// Hides the menu HUD, shows the cloud object with its parent, and starts the cloud
				// transition with argument 0 before the reset runs.
				CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(false);
				CitySelectionState.instance.menuHUD.SetActive(false);
                MenuSystem.instance.cloudObject.transform.parent.gameObject.SetActive(true);
                MenuSystem.instance.cloudObject.SetActive(true);
                MenuSystem.instance.CloudStateTransition(0);

				// Sets the level-reset screen as the load target and clears the other targets.
				// OnClickReset clears all of them again later.
				Global.loadLevelResetScreen = true;
				Global.loadExteriorUpgradeScreen = false;
				Global.loadLevelSelectionScreen = false;
				Global.loadCitySelectionState = false;
				Global.loadInteriorUpgradeScreen = false;
				// Invoke delays use scaled time, so the time scale is restored before scheduling.
				// At a time scale of zero, OnClickReset would never fire.
				Time.timeScale = 1;
				Invoke("OnClickReset",1.0f);
			break;
			case 1:
			resetConfirmScreen.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Handles a pick from the localization option list. It highlights the chosen button, stores
	/// the language name, re-localizes open screens and cancels pending notifications.
	/// </summary>
	public void OnClickLocalizationOption(int index)
	{

		// The popup is shown and the close button hidden at the start. The popup is hidden again
		// at the end of this method. The close button stays hidden until
		// OnCloseLanguageSelectionPopUp or a completed language switch shows it.
		languageSelectPopup.SetActive (true);
        settingCloseButton.SetActive(false);
        // An index outside 0 to 11 leaves languageSelected as it was but still stores this English
        // default as the name.
        string selectedLang = "English";
        int previouslanguageIndex = (int)languageSelected;

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        switch (index)
        {
            case 0:
                Localization.language = "English";
                selectedLang = "English";
                languageSelected = Languages.ENGLISH;
                break;
            case 1:
                selectedLang = "Chinese";
                languageSelected = Languages.CHINESE;
                break;
            case 2:
                selectedLang = "German";
                languageSelected = Languages.GERMAN;
                break;
            case 3:
                selectedLang = "Spanish";
                languageSelected = Languages.SPANISH;
                break;


            case 4:

                languageSelected = Languages.FRENCH;
                selectedLang = "French";
                break;
            case 5:

                selectedLang = "Indonesian";
                languageSelected = Languages.INDONESIAN;
                break;
            case 6:

                selectedLang = "Italian";
                languageSelected = Languages.ITALIAN;
                break;
            case 7:

                selectedLang = "Japanese";
                languageSelected = Languages.JAPANESE;
                break;
            case 8:

                selectedLang = "Korean";
                languageSelected = Languages.KOREAN;
                break;

            case 9:

                selectedLang = "Portuguese";
                languageSelected = Languages.PORTUGUESE;
                break;

            case 10:

                selectedLang = "Russian";
                languageSelected = Languages.RUSSIAN;
                break;
            case 11:

                selectedLang = "Arabic";
                languageSelected = Languages.ARABIC;
                break;
        }
        // Highlights the button at the current enum value and greys all the others.
        for (int i = 0; i < languageSelectionSprites.Length; i++)
        {
            if (i == (int)languageSelected)
            {
                languageSelectionSprites[i].sprite = blueButtonSprite;
            }
            else
            {
                languageSelectionSprites[i].sprite = greyButtonSprite;
            }
        }
        // Stores the name after the highlight so re-localization reads the new value.
        Global.oldLanguageSelected = selectedLang;

        ScriptLocalize.info.OnLocalize();
        // Moves the tab position and then enables the tab for the current enum value.
        ScriptLocalize.info.EnableCurrentLanguageTabPosition((int)languageSelected);
        ScriptLocalize.info.EnableCurrentLanguageTab((int)languageSelected);

        // In city selection, the city names, sale text, challenge text and city checks are
        // rebuilt, as in the other language paths.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            CitySelectionState.instance.ReLocalizeCityNames();
            CitySelectionState.instance.LocalLizeForSaletext();
            CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
            CitySelectionState.instance.CheckCities();

        }

        notificationManager.CancelAllNotification();
		if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			OnBoarding.instance.LocalizeAgainOnboarding ();
		}

       if(languageSelectPopup.activeSelf)
        {
            languageSelectPopup.SetActive(false);
        }
    }
	/// <summary>
	/// Entry point of a language button. It shows the loading screen, then either queues the change
	/// for Update in the pause menu or starts SetLanguage elsewhere. Both paths hide the loading
	/// screen and the language popup when they finish.
	/// </summary>
	public void OnClickLanguageSelect(int localizationValue)
	{
	
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);

        if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            languageSelectedInSettingsMenuIngame = localizationValue;
            startTime = Time.unscaledTime;
            startTimerForLoadingScreen = true;
        }
        else
        {
            StartCoroutine(SetLanguage(localizationValue));
        }
    }

    /// <summary>
    /// Applies a language chosen outside the pause menu. The previous language name is captured
    /// before the wait. If that name was Arabic, the MainMenu scene is loaded at the end.
    /// </summary>
    IEnumerator SetLanguage(int localizationValue)
    {
        string oldLanguageSelected = Global.oldLanguageSelected;
        // WaitForSeconds uses scaled time, so this wait would not elapse while Time.timeScale is
        // zero. The pause-menu path in Update counts unscaled time instead.
        yield return new WaitForSeconds(0.5f);

        settingCloseButton.SetActive(true);
        notificationManager.CancelAllNotification();
        string selectedLang = "English";
        // Same index-to-language mapping as the timer path in Update. An index outside 0 to 11
        // leaves the language settings unchanged and stores English as the name.
        switch (localizationValue)
        {
            case 0:
                Localization.language = "English";
                selectedLang = "English";
                languageSelected = Languages.ENGLISH;

                Global.userSelectedLanguage = selectedLang;
                break;
            case 1:
                Localization.language = "Chinese";
                selectedLang = "Chinese";
                languageSelected = Languages.CHINESE;

                Global.userSelectedLanguage = selectedLang;
                break;
            case 2:
                selectedLang = "German";
                Localization.language = "German";
                languageSelected = Languages.GERMAN;
                Global.userSelectedLanguage = selectedLang;
                break;
            case 3:
                selectedLang = "Spanish";
                Localization.language = "Spanish";
                languageSelected = Languages.SPANISH;
                Global.userSelectedLanguage = selectedLang;

                break;


            case 4:

                Localization.language = "French";
                languageSelected = Languages.FRENCH;
                selectedLang = "French";
                Global.userSelectedLanguage = selectedLang;
                break;

            case 5:

                Localization.language = "Indonesian";
                languageSelected = Languages.INDONESIAN;
                selectedLang = "Indonesian";
                Global.userSelectedLanguage = selectedLang;
                break;
            case 6:

                Localization.language = "Italian";
                languageSelected = Languages.ITALIAN;
                selectedLang = "Italian";
                Global.userSelectedLanguage = selectedLang;
                break;
            case 7:

                Localization.language = "Japanese";
                languageSelected = Languages.JAPANESE;
                selectedLang = "Japanese";
                Global.userSelectedLanguage = selectedLang;
                break;
            case 8:

                Localization.language = "Korean";
                languageSelected = Languages.KOREAN;
                selectedLang = "Korean";
                Global.userSelectedLanguage = selectedLang;
                break;

            case 9:

                Localization.language = "Portuguese";
                languageSelected = Languages.PORTUGUESE;
                selectedLang = "Portuguese";
                Global.userSelectedLanguage = selectedLang;
                break;

            case 10:

                Localization.language = "Russian";
                languageSelected = Languages.RUSSIAN;
                selectedLang = "Russian";
                Global.userSelectedLanguage = selectedLang;
                break;
            case 11:

                Localization.language = "Arabic";
                languageSelected = Languages.ARABIC;
                selectedLang = "Arabic";
                Global.userSelectedLanguage = selectedLang;
                break;
        }

        Global.oldLanguageSelected = selectedLang;

        ScriptLocalize.info.OnLocalize();
        MainMenuState.instance.nextRewardText.CheckLocalization();
        // Enables the tab for the raw index passed by the button, not for the enum value.
        ScriptLocalize.info.EnableCurrentLanguageTab(localizationValue);

        // Moves the next-reward text, coin text, gem text and icon objects to x positions held in
        // MenuSystem statics, Arabic or default. y is fixed at -17.2 for texts and -16.5 for
        // icons.
        if (Global.oldLanguageSelected == "Arabic")
        {
            MenuSystem.instance.nextRewardTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardTextPosArabic, -17.2f, 0.0f);
            MenuSystem.instance.nextRewardCoinTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinTextPosArabic, -17.2f, 0.0f);
            MenuSystem.instance.nextRewardGemTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemTextPosArabic, -17.2f, 0.0f);
            MenuSystem.instance.nextRewardGemPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemPosArabic, -16.5f, 0.0f);
            MenuSystem.instance.nextRewardCoinPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinPosArabic, -16.5f, 0.0f);
        }
        else
        {
            MenuSystem.instance.nextRewardTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardTextPos, -17.2f, 0.0f);
            MenuSystem.instance.nextRewardCoinTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinTextPos, -17.2f, 0.0f);
            MenuSystem.instance.nextRewardGemTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemTextPos, -17.2f, 0.0f);
            MenuSystem.instance.nextRewardGemPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemPos, -16.5f, 0.0f);
            MenuSystem.instance.nextRewardCoinPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinPos, -16.5f, 0.0f);
        }

        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            CitySelectionState.instance.ReLocalizeCityNames();
            CitySelectionState.instance.LocalLizeForSaletext();
            CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
            CitySelectionState.instance.CheckCities();

        }

        if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            OnBoarding.instance.LocalizeAgainOnboarding();
        }

        // Pending notifications are cancelled and then set again in the new language.
        notificationManager.CancelAllNotification();
        notificationManager.SetNotifications();

        // Same best-offer and free-gem label handling as the timer path in Update, including the
        // Arabic fix and right alignment.
        if (PitchSystem.instance != null && PitchSystem.instance.bestoffertext != null)
        {
            if (Global.oldLanguageSelected == "Arabic")
            {

                PitchSystem.instance.bestoffertext.text = ArabicFixer.Fix(Localization.Get("bestValue"), false, false);
                if (PitchSystem.instance.bestoffertext.alignment == TextAnchor.MiddleLeft)
                {
                    PitchSystem.instance.bestoffertext.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                PitchSystem.instance.bestoffertext.text = Localization.Get("bestValue");
            }
        }

        if (AdManager.instance != null)
        {
            if (AdManager.instance.cappedTVObjects.adEnabledButtton != null)
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = ArabicFixer.Fix(Localization.Get("freeGems1"), false, false);
                    if (AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment == TextAnchor.MiddleLeft)
                    {
                        AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment = TextAnchor.MiddleRight;
                    }
                }
                else
                {
                    AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = Localization.Get("freeGems1");
                }
            }
        }


        // The loading screen and popup are hidden half a second later through
        // DisableLoadingScreen, which Invoke calls by name.
        Invoke("DisableLoadingScreen", 0.5f);
        // Compares against the name captured before the switch, so leaving Arabic reloads
        // MainMenu, while switching to Arabic does not.
        if (oldLanguageSelected == "Arabic")
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
    /// <summary>
    /// Invoke target from SetLanguage. Renaming it breaks that call.
    /// </summary>
    void DisableLoadingScreen()
    {
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        languageSelectPopup.SetActive(false);
    }
	/// <summary>
	/// Handles Back in priority order. The notification popup and then the delete popup each close
	/// alone and return. An open language popup is closed and handling continues. The same press
	/// then closes the reset confirmation if it is open, or else the whole settings screen, because
	/// the later language-popup check is by then false.
	/// </summary>
	public void OnSettingsBack()
	{
        if(MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
            return;
        }
        if (deleteProfilePopUp.activeSelf)
        {
            DisableDeleteProfilePopUp();
            return;
        }
        if (languageSelectPopup.activeSelf)
        {
            OnCloseLanguageSelectionPopUp();
        }

        if(resetConfirmScreen.activeInHierarchy)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            resetConfirmScreen.SetActive(false);
        }
        else if(languageSelectPopup.activeSelf)
        {
            OnCloseLanguageSelectionPopUp();

        }
        else
        {
            OnClickSettingEvents(3);
        }
	}

	/// <summary>
	/// Chooses a language from Application.systemLanguage and writes it to
	/// Global.oldLanguageSelected, Localization.language and languageSelected. It is static so the
	/// reset methods can call it. Names in totalLanguages are used as they are, and both Chinese
	/// variants become Chinese.
	/// </summary>
	public static void ResettingLanguage(){
		string tempSystemLang = Application.systemLanguage.ToString ();
		if (totalLanguages.Contains (tempSystemLang)) {
			Global.oldLanguageSelected = tempSystemLang;
			Localization.language = tempSystemLang;
		} else if (tempSystemLang == "ChineseTraditional" || tempSystemLang == "ChineseSimplified") {
			// ChineseTraditional and ChineseSimplified both map to Chinese, since only the plain
			// name is in totalLanguages.
			Global.oldLanguageSelected = "Chinese";
			Localization.language = "Chinese";
		} else if(tempSystemLang == SystemLanguage.Arabic.ToString() || tempSystemLang == "cibarA" || tempSystemLang.Contains("عربى"))
        {
            // SystemLanguage.Arabic's name is in totalLanguages, so the first branch already
            // catches it. This branch is reached only through the other two checks. It sets the
            // enum and Localization but leaves Global.oldLanguageSelected as it was, so the switch
            // below runs on that earlier value.
            languageSelected = Languages.ARABIC;
            Localization.language = "Arabic";
        }
        else {
			// Any other system language, such as Unknown, falls back to English.
			Global.oldLanguageSelected = "English";
			Localization.language = "English";
		}

		//Set language selected enum
		switch (Global.oldLanguageSelected)
		{
			// Derives the enum from the stored name. cibarA shares the Arabic case, and a name
			// with no case leaves languageSelected unchanged.
			case "English":
				languageSelected = Languages.ENGLISH;
				break;

			case "Chinese":
				languageSelected = Languages.CHINESE;
				break;

			case "German":
				languageSelected = Languages.GERMAN;
				break;

			case "Spanish":

				languageSelected = Languages.SPANISH;
				break;

			case "French":
				languageSelected = Languages.FRENCH;
				break;

			case "Indonesian":
				languageSelected = Languages.INDONESIAN;
				break;
			
			case "Italian":
				languageSelected = Languages.ITALIAN;
				break;

			case "Japanese":
				languageSelected = Languages.JAPANESE;
				break;

			case "Korean":
				languageSelected = Languages.KOREAN;
				break;

			case "Portuguese":

				languageSelected = Languages.PORTUGUESE;
				break;

			case "Russian":

				languageSelected = Languages.RUSSIAN;
				break;

			case "cibarA":
			case "Arabic":

				languageSelected = Languages.ARABIC;
				break;
			
		}
		// Keeps the raw system name, for example ChineseSimplified, not the mapped one.
		Global.SystemOldlanguage = tempSystemLang;
	}

	/// <summary>
	/// Opens the language popup scrolled to the current language, using the same below-5 threshold
	/// as OnEnable.
	/// </summary>
	public void OnClickLanguageChange()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

  		if ((int)languageSelected < 5)
		{
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, -157f);
		}
		else
		{
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, 140);
		}

		languageSelectPopup.SetActive(true);
	}
	/// <summary>
	/// Closes the popup and brings back the settings close button that OnClickLocalizationOption
	/// hides.
	/// </summary>
	public void OnCloseLanguageSelectionPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		languageSelectPopup.SetActive(false);
		settingCloseButton.SetActive(true);
	}
    /// <summary>
    /// Hides the Google Play reward badges. Each badge is null-checked, so either may be
    /// unassigned.
    /// </summary>
    public void DisableGplayRewardObjects()
    {
        if(googlePlayLogInCoinReward!=null)
        {
            googlePlayLogInCoinReward.SetActive(false);
        }
        if(googlePlayLogInGemsReward!=null)
        {
            googlePlayLogInGemsReward.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the Facebook reward badges, with the same null checks.
    /// </summary>
    public void DisableFBRewardObjects()
    {
        if (FbLogInCoinReward != null)
        {
            FbLogInCoinReward.SetActive(false);
        }
        if (FbLogInGemsReward != null)
        {
            FbLogInGemsReward.SetActive(false);
        }
    }
	/// <summary>
	/// Shows the Google Play reward badges. OnEnable calls this while that login has not yet
	/// happened once.
	/// </summary>
	public void EnableGplayRewardObjects()
	{
		if (googlePlayLogInCoinReward != null)
		{
			googlePlayLogInCoinReward.SetActive(true);
		}
		if (googlePlayLogInGemsReward != null)
		{
			googlePlayLogInGemsReward.SetActive(true);
		}
	}
	/// <summary>
	/// Shows the Facebook reward badges. OnEnable calls this while FacebookManager.launchedOnce is
	/// false.
	/// </summary>
	public void EnableFBRewardObjects()
	{
		if (FbLogInCoinReward != null)
		{
			FbLogInCoinReward.SetActive(true);
		}
		if (FbLogInGemsReward != null)
		{
			FbLogInGemsReward.SetActive(true);
		}
	}

	/// <summary>
	/// Plays the tap sound and opens the privacy policy page in the same frame, without the wait
	/// that SocialEvents uses.
	/// </summary>
	public void GoToPrivacyPolicy()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Application.OpenURL ("https://publisher.example/privacy-policy/");
	}
	/// <summary>
	/// Plays the tap sound and opens the terms of service page in the same frame.
	/// </summary>
	public void GoToTermsOfUse()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Application.OpenURL ("http://www.publisher.example/terms-of-service/");
	}

}
