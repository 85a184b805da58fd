/*
 * Handles a tap on the stat screen's play button. It first blocks offline play when a challenge or
 * seasonal event is active and shows a notification popup instead. Otherwise it clears the
 * per-city artwork on the unlock popup and branches on Global.cityID. An unlocked city just
 * records its CityStateID in the cityStateID field. A city at or beyond
 * Global.totalCitiesImplemented, or an ID outside 0–13, swaps the city map canvas for
 * cityNotUnlockedPopUp. A locked city fills and shows the locked-city popup from the shared Global
 * tables and may set a flag on PitchSystem.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public partial class CitySelectionState : MenuState
{
	/// <summary>
	/// Returns without touching the city popups when the offline check fails. Otherwise it runs the
	/// reset steps and then exactly one switch branch. The method reads several parallel per-city
	/// arrays with Global.cityID as the index: Global.citiesUnlocked,
	/// Global.unlockCityCoinsRequired, Global.unlockCityGemsRequired,
	/// Global.unlockCityExperienceLevel, cityKeys, unlockPopUpText and the image arrays. Every
	/// array that a branch uses must therefore have an entry for the chosen ID.
	/// </summary>
	public void OnClickStatPlayButton()
	{
		// The online requirement applies in two cases. The first is when the current city's
		// challenge is both unlocked and enabled and isPlayButtonClicked is still false. The
		// second is when a seasonal event is running and IsSeasonalEventClicked equals exactly 1.
		// If neither side holds, play goes ahead offline and nothing in this block runs.
		if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
		{
			// The connectivity check sits inside the gating condition, so it only runs for
			// challenge or seasonal plays. Ordinary city plays never call
			// MenuSystem.CheckInternetConnection here.
			if (!MenuSystem.CheckInternetConnection())
			{
				// Records that the offline popup was raised for a challenge, so code elsewhere can
				// tell this popup apart from other notifications.
				challengeOfflinePopupActive = true;
				// The stat screen is hidden before the popup is shown, so the notification is not
				// shown over the stat screen.
				HideStatScreen();
				// Both the title and the message come from localization keys. The first argument,
				// true, is the flag DisplayNotificationPopUp receives for this call.
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("onlineToParticipateInChallenge"));
				// The early return skips the image reset, the discount timer reset and the whole
				// city switch. cityStateID keeps whatever value it had before the tap.
				return;
			}
		}
		// Resets every city's artwork before one is chosen below. The loop bound is taken from
		// bGIngredientImages alone, so dishImages must hold at least as many entries. For example,
		// with 14 ingredient images the indexes 0–13 are used on both arrays.
		for (int i = 0; i < cityUnlockInfoObjects.bGIngredientImages.Length; i++)
		{
			// Hiding both images for every index means that at most one city's pair is visible
			// after a locked-city branch runs. Without this step, art from an earlier tap would
			// stay on screen.
			cityUnlockInfoObjects.bGIngredientImages[i].SetActive(false);
			cityUnlockInfoObjects.dishImages[i].SetActive(false);
		}
		// The discount timer starts hidden on every tap. Only case 6 can turn it back on, so the
		// popup for any other city never shows a timer left over from an earlier tap.
		cityUnlockPopUpDiscountTimerObject.SetActive(false);
		// Each case sets cityStateID only when it lets the player continue. The popup branches
		// leave the field unchanged.
		switch (Global.cityID)
		{
		// City 0 has no unlock or implemented check. It is only gated by the onboarding state.
		case 0:
			// Passes when no onboarding is playing, or when the current onboarding step is the
			// stats one. During any other onboarding step the tap does nothing at all. The method
			// falls through to break without setting cityStateID or showing a popup.
			if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.statsOnBoarding)
			{
				cityStateID = CityStateID.CITY0;
				// This inner check repeats half of the outer condition. It is true only on the
				// path where the tap itself finishes the stats onboarding step.
				if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.statsOnBoarding)
				{
					// Hides the stats onboarding prompt and marks the welcoming onboarding as
					// done. A later tap therefore goes through the ordinary branch of the outer
					// condition.
					OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.statsOnBoarding);
					Global.isWelcomingOnBoardingDone = true;
				}
				// Stores the action string for code outside this method to read. Only city 0 sets
				// it here.
				Param3.nextAction = "GoToLevelSelection";
				// Sends the stat-screen analytics event only for city 0, and only when the
				// onboarding gate above has passed.
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
			}
			break;
		// Cities 1 to 4 check only the unlock flag. Unlike cases 5 and above, they never compare
		// against Global.totalCitiesImplemented.
		case 1:
			// An unlocked city only records its state ID. A locked one fills the locked-city
			// popup, and every locked branch below follows the same pattern.
			if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY1;
			}
			else
			{
				// The popup's parent is activated as well as the popup. This matters because
				// activeInHierarchy, tested further down, also depends on the parent being active.
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				// Hides the city map and its parent, so the locked popup replaces the map rather
				// than sitting on top of it.
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				// City 1's downloading text is the raw entry from downloadingTextString. Unlike
				// most later cities, no "XX" replacement or Arabic fixing is applied to it.
				cityUnlockInfoObjects.downloadingText.text = cityUnlockInfoObjects.downloadingTextString[Global.cityID];
				// The coin and gem costs are shown as plain integer strings taken from the Global
				// cost tables at this city's index.
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				// The Arabic path is chosen by the exact string "Arabic" in
				// Global.oldLanguageSelected. Any other value, including a different spelling,
				// uses the plain localized text.
				if (Global.oldLanguageSelected == "Arabic")
				{
					// Localizes the city name key and then passes it through ArabicFixer.Fix with
					// both flags false. The unlock description goes through the same path on the
					// next line.
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// Each alignment flip runs only when the current alignment is MiddleLeft.
					// Other anchors stay as they are. The non-Arabic branch never sets alignment,
					// so a label flipped here stays right-aligned on later taps.
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					// In non-Arabic languages the name and description are the localized strings
					// as they are.
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
				}
				// Shows only this city's ingredient background and dish image. The loop at the top
				// of the method has already hidden the rest.
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				// The popup and its parent were activated just above, so this is true only when
				// everything above that parent is also active. Otherwise the unlock button state
				// and text below are left unchanged.
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					// Compares PlayerExperience.PL with this city's required experience level.
					// Reaching the level exactly is enough. For example, with a requirement of 15,
					// a PL of 15 shows the green unlock state and a PL of 14 shows the gray one.
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						// The gray and green unlock objects are always toggled as a pair. After
						// this branch exactly one of them is active.
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						// The flag is raised only when PitchSystem.CanShowCityUnlockedPitch is
						// true and either currency falls short. For example, if 5000 coins and 20
						// gems are required, GameManager.TC of 3000 with GameManager.TG of 50
						// still sets the flag, because coins alone are short.
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							// Only sets the flag to true and never clears it. A later tap with
							// enough currency leaves an earlier true value in place.
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						// Below the required level the gray state is shown and the label explains
						// the level needed.
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						// The unlock-info label goes through the same Arabic check and conditional
						// right-alignment as the name and description.
						if (Global.oldLanguageSelected == "Arabic")
						{
							// Builds the text by joining the localized "reqExpLvl", a space, the
							// required level, a newline with a space, and the localized
							// "toUnlock". The joined string is passed through Localization.Get
							// again and then through ArabicFixer.Fix. With level 15 the inner
							// string is the reqExpLvl text, then " 15", a line break, and the
							// toUnlock text.
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							// Builds the same joined string as the Arabic path, without
							// ArabicFixer.
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 2 follows city 1's pattern, except that its downloading text is built by replacing
		// "XX" in the template.
		case 2:
			if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY2;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				// The downloading text is set inside the language branches below, not before them
				// as it is in cases 1 and 6.
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// Localization.ReplaceLocalize fills the "XX" placeholder of city 2's template
					// with the size string "1.8 MB". The result is then fixed for Arabic and
					// right-aligned like the other labels.
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.8 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					// Non-Arabic path of the same "XX" substitution with "1.8 MB".
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.8 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					// Same experience gate as city 1, read from index 2 of the level table.
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 3 matches city 2, including the "1.8 MB" substitution for the downloading text.
		case 3:
			if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY3;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// Arabic downloading text for city 3. This label has its own MiddleLeft check,
					// so it can change alignment independently of the name and description.
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.8 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.8 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 4 matches cities 2 and 3, but its downloading template is filled with "1.4 MB".
		case 4:
			if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY4;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// Replaces "XX" with "1.4 MB" and then applies ArabicFixer.
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.4 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.4 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// From city 5 on, each case first checks whether the city exists at all before looking at
		// its unlock flag.
		case 5:
			// Compares the ID with the implemented count. For example, a totalCitiesImplemented of
			// 4 sends city 5 to cityNotUnlockedPopUp, while 5 or more moves on to the unlock
			// check.
			if (Global.totalCitiesImplemented < 5)
			{
				// Shows the generic not-unlocked popup and hides the map. Nothing here touches the
				// locked-city popup, its images or cityStateID.
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				// Reached only when city 5 is counted as implemented and its unlock flag is set.
				cityStateID = CityStateID.CITY5;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 5's downloading template is filled with "2.1 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.1 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.1 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 6 skips the implemented-count check. It is the only case that can show the discount
		// timer on the locked popup.
		case 6:
			if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY6;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				// As in city 1, the raw downloadingTextString entry is shown with no "XX"
				// replacement and no Arabic fixing.
				cityUnlockInfoObjects.downloadingText.text = cityUnlockInfoObjects.downloadingTextString[Global.cityID];
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
				// The timer is shown only when Global.LocationDiscountStartTimeNew is neither null
				// nor empty and Global.isDiscountAvailableForCity is true. If either condition
				// fails, it stays hidden.
				if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.isDiscountAvailableForCity)
				{
					cityUnlockPopUpDiscountTimerObject.SetActive(true);
				}
				else
				{
					// Sets the hidden state explicitly, matching the reset done at the start of
					// the method.
					cityUnlockPopUpDiscountTimerObject.SetActive(false);
				}
			}
			break;
		// City 7 uses the implemented-count gate with a threshold of 7.
		case 7:
			// A totalCitiesImplemented of 6 or less shows the not-unlocked popup for city 7. A
			// value of 7 or more goes on to the unlock check.
			if (Global.totalCitiesImplemented < 7)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY7;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 7's downloading template is filled with "1.5 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.5 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.5 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 8 uses the gate with a threshold of 8. Its locked popup uses "2.5 MB", the same
		// size string as cities 12 and 13.
		case 8:
			if (Global.totalCitiesImplemented < 8)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY8;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// Replaces "XX" with "2.5 MB" for city 8, with Arabic fixing.
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.5 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.5 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 9 uses the gate with a threshold of 9.
		case 9:
			if (Global.totalCitiesImplemented < 9)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY9;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 9's downloading template is filled with "3.5 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "3.5 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "3.5 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 10 uses the gate with a threshold of 10.
		case 10:
			if (Global.totalCitiesImplemented < 10)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY10;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 10's downloading template is filled with "3.1 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "3.1 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "3.1 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 11 uses the gate with a threshold of 11.
		case 11:
			if (Global.totalCitiesImplemented < 11)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY11;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 11's downloading template is filled with "3.68 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "3.68 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "3.68 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 12 uses the gate with a threshold of 12.
		case 12:
			if (Global.totalCitiesImplemented < 12)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY12;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 12's downloading template is filled with "2.5 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.5 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.5 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// City 13 uses the gate with a threshold of 13. This is the highest ID with its own case.
		case 13:
			if (Global.totalCitiesImplemented < 13)
			{
				cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
				cityNotUnlockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
			}
			else if (Global.citiesUnlocked[Global.cityID])
			{
				cityStateID = CityStateID.CITY13;
			}
			else
			{
				cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
				cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
				cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
				if (Global.oldLanguageSelected == "Arabic")
				{
					cityUnlockInfoObjects.cityName.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
					cityUnlockInfoObjects.cityInfo1.text = ArabicFixer.Fix(Localization.Get(unlockPopUpText[Global.cityID]), false, false);
					// City 13's downloading template is filled with "2.5 MB".
					cityUnlockInfoObjects.downloadingText.text = ArabicFixer.Fix(Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.5 MB"), false, false);
					if (cityUnlockInfoObjects.cityName.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityName.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.cityInfo1.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.cityInfo1.alignment = TextAnchor.MiddleRight;
					}
					if (cityUnlockInfoObjects.downloadingText.alignment == TextAnchor.MiddleLeft)
					{
						cityUnlockInfoObjects.downloadingText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
					cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
					cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "2.5 MB");
				}
				cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
				cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
				if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
				{
					if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
					{
						cityUnlockInfoObjects.unlockGray.SetActive(false);
						cityUnlockInfoObjects.unlockGreen.SetActive(true);
						if (PitchSystem.CanShowCityUnlockedPitch && (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]))
						{
							PitchSystem.LockedCityTappedNotEnoughCurrency = true;
						}
					}
					else
					{
						cityUnlockInfoObjects.unlockGray.SetActive(true);
						cityUnlockInfoObjects.unlockGreen.SetActive(false);
						if (Global.oldLanguageSelected == "Arabic")
						{
							cityUnlockInfoObjects.unlockInfoText.text = ArabicFixer.Fix(Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock")), false, false);
							if (cityUnlockInfoObjects.unlockInfoText.alignment == TextAnchor.MiddleLeft)
							{
								cityUnlockInfoObjects.unlockInfoText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							cityUnlockInfoObjects.unlockInfoText.text = Localization.Get(Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"));
						}
					}
				}
			}
			break;
		// Any ID outside 0–13, including negative ones, lands here. These IDs get the not-unlocked
		// popup whatever the implemented count or unlock flags say.
		default:
			// Same popup-and-hide-map steps as the not-implemented branches. cityStateID is left
			// unchanged.
			cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
			cityNotUnlockedPopUp.SetActive(true);
			CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
			CityMapScreenCanvas.SetActive(false);
			break;
		}
	}
}
