/*
 * Drives the achievements, missions and daily-quest screen as one menu state. Awake builds a row
 * of widgets for every achievement and for every mission of the current city. OnEnter pauses
 * gameplay where needed and refreshes everything through UpdateUI, while OnBack,
 * OnClickCloseButton and OnExit restore the screens it hid. UpdateUI asks the achievement and
 * mission managers to re-check progress, repaints the rows through SetMissionsUI and
 * SetAchievementUI, then sets the claim indicators from per-category counters. A separate quest
 * clock runs in coroutines: SetCurrentServerTimeForQuest advances a static server time each
 * second, and StartQuestTimer turns it into a 24-hour countdown that, on expiry, pays out
 * unclaimed quest rewards and asks CustomQuestManager for new quests.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// A MenuState identified as StateID.AchievementState. The component stays disabled outside the
/// span from OnEnter to OnExit, so its Update, and with it the Escape key handling, only runs while
/// the screen is open. Much of its state is static and shared with the quest, mission and
/// achievement managers, so the order of calls in OnEnter, UpdateUI and the tab handlers matters.
/// </summary>
public class AchievementsState : MenuState
{
	/// <summary>
	/// Runs before any OnEnter. It records each grid's starting localPosition, which
	/// ResetScrollPosition and both layout passes treat as the scroll origin. It also sizes the row
	/// arrays: one AchievementUI per achievement, and one MissionsUI whose item count equals the
	/// length of the mission ID list for Global.cityID.
	/// </summary>
	private void Awake()
	{
		// Disabled from the start so Update does not poll Escape while another state is showing;
		// OnEnter turns it on.
		base.enabled = false;
		stateID = StateID.AchievementState;
		this.achievementGridPos = (this.missionGridPos = Vector2.zero);
		this.achievementGridPos = this.achievementGrid.localPosition;
		this.missionGridPos = this.missionGrid.localPosition;
		// Entries stay null until the loop below fills them, and in the three skipped scenes they
		// remain null for the lifetime of this object.
		this.achievementUI = new AchievementUI[CustomAchievementsManager.noOfAchievements];
		// Only one mission set is kept, the one for the current city, so index 0 is the only one
		// any method here reads.
		this.missionUI = new MissionsUI[1];
		this.missionUI[0] = new MissionsUI();
		// City IDs 0 to 13 pick miss1IDs through miss14IDs, the list number being the ID plus one.
		// For any other ID missionUIItems stays null and every later read of its Length fails, so
		// Global.cityID has to be within 0 to 13 when this runs.
		switch (Global.cityID)
		{
		case 0:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.missIDs.Length];
			break;
		case 1:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss2IDs.Length];
			break;
		case 2:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss3IDs.Length];
			break;
		case 3:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss4IDs.Length];
			break;
		case 4:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss5IDs.Length];
			break;
		case 5:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss6IDs.Length];
			break;
		case 6:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss7IDs.Length];
			break;
		case 7:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss8IDs.Length];
			break;
		case 8:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss9IDs.Length];
			break;
		case 9:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss10IDs.Length];
			break;
		case 10:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss11IDs.Length];
			break;
		case 11:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss12IDs.Length];
			break;
		case 12:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss13IDs.Length];
			break;
		case 13:
			this.missionUI[0].missionUIItems = new MissionsUIItems[MissionSystemManager.miss14IDs.Length];
			break;
		}
		// Rows are built only outside the agreement, splash and main-menu scenes. In those scenes
		// the arrays keep their null entries: SetMissionsUI returns early on a null first item,
		// and SetAchievementUI meets the null on its first row and leaves through its catch block.
		if (!SceneManager.GetActiveScene().name.Equals("AgreementScene") && !SceneManager.GetActiveScene().name.Equals("Splash") && !SceneManager.GetActiveScene().name.Equals("MainMenu"))
		{
			// Each grid child is a pre-placed slot, and GetChild(i) is called for every
			// achievement index, so the achievement grid needs at least noOfAchievements children.
			for (int i = 0; i < this.achievementUI.Length; i++)
			{
				GameObject achievementItem = null;
				// The prefab is chosen by the language active when Awake runs. Later refreshes
				// only rewrite the texts and their alignment, because no other method here
				// instantiates rows.
				if (Global.oldLanguageSelected == "Arabic")
				{
					achievementItem = UnityEngine.Object.Instantiate<GameObject>(this.uiPrefabForArabic, this.achievementGrid.transform.GetChild(i));
				}
				else
				{
					achievementItem = UnityEngine.Object.Instantiate<GameObject>(this.uiPrefab, this.achievementGrid.transform.GetChild(i));
				}
				this.achievementUI[i] = new AchievementUI();
				// The prefab's id is set to the row index, so row i, achievement i and the
				// localization keys ending in i+1 all refer to the same entry.
				achievementItem.GetComponent<UIForAchievement>().achievementUI.id = i;
				// The slot, not the prefab instance, is stored as the row object: SetActive and
				// sibling reordering act on the slot, and the instance moves along as its child.
				// The other fields keep references to the prefab's widgets so later refreshes
				// reach them without GetComponent.
				this.achievementUI[i].achievementUIObject = this.achievementGrid.transform.GetChild(i).gameObject;
				this.achievementUI[i].achievementProgressBar = achievementItem.GetComponent<UIForAchievement>().achievementUI.achievementProgressBar;
				this.achievementUI[i].claimButtonObject = achievementItem.GetComponent<UIForAchievement>().achievementUI.claimButtonObject;
				this.achievementUI[i].claimInfoObject = achievementItem.GetComponent<UIForAchievement>().achievementUI.claimInfoObject;
				this.achievementUI[i].currentProgressText = achievementItem.GetComponent<UIForAchievement>().achievementUI.currentProgressText;
				this.achievementUI[i].descriptionText = achievementItem.GetComponent<UIForAchievement>().achievementUI.descriptionText;
				this.achievementUI[i].rewardText = achievementItem.GetComponent<UIForAchievement>().achievementUI.rewardText;
				this.achievementUI[i].statusText = achievementItem.GetComponent<UIForAchievement>().achievementUI.statusText;
				this.achievementUI[i].tickObject = achievementItem.GetComponent<UIForAchievement>().achievementUI.tickObject;
				this.achievementUI[i].titleText = achievementItem.GetComponent<UIForAchievement>().achievementUI.titleText;
				this.achievementUI[i].xpText = achievementItem.GetComponent<UIForAchievement>().achievementUI.xpText;
			}
			// Same wiring for the mission grid, which needs at least as many children as the
			// city's mission ID list has entries. Mission rows reuse the achievement prefab and
			// its UIForAchievement widgets.
			for (int j = 0; j < this.missionUI[0].missionUIItems.Length; j++)
			{
				GameObject missionItem = null;
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionItem = UnityEngine.Object.Instantiate<GameObject>(this.uiPrefabForArabic, this.missionGrid.transform.GetChild(j));
				}
				else
				{
					missionItem = UnityEngine.Object.Instantiate<GameObject>(this.uiPrefab, this.missionGrid.transform.GetChild(j));
				}
				this.missionUI[0].missionUIItems[j] = new MissionsUIItems();
				// Here the id is the index within the city's mission set, so an id of 2 on a
				// mission row and on an achievement row name different entries.
				missionItem.GetComponent<UIForAchievement>().achievementUI.id = j;
				this.missionUI[0].missionUIItems[j].missionUIObject = this.missionGrid.transform.GetChild(j).gameObject;
				this.missionUI[0].missionUIItems[j].achievementProgressBar = missionItem.GetComponent<UIForAchievement>().achievementUI.achievementProgressBar;
				this.missionUI[0].missionUIItems[j].claimButtonObject = missionItem.GetComponent<UIForAchievement>().achievementUI.claimButtonObject;
				this.missionUI[0].missionUIItems[j].claimInfoObject = missionItem.GetComponent<UIForAchievement>().achievementUI.claimInfoObject;
				this.missionUI[0].missionUIItems[j].currentProgressText = missionItem.GetComponent<UIForAchievement>().achievementUI.currentProgressText;
				this.missionUI[0].missionUIItems[j].descriptionText = missionItem.GetComponent<UIForAchievement>().achievementUI.descriptionText;
				this.missionUI[0].missionUIItems[j].rewardText = missionItem.GetComponent<UIForAchievement>().achievementUI.rewardText;
				this.missionUI[0].missionUIItems[j].statusText = missionItem.GetComponent<UIForAchievement>().achievementUI.statusText;
				this.missionUI[0].missionUIItems[j].tickObject = missionItem.GetComponent<UIForAchievement>().achievementUI.tickObject;
				this.missionUI[0].missionUIItems[j].titleText = missionItem.GetComponent<UIForAchievement>().achievementUI.titleText;
				this.missionUI[0].missionUIItems[j].xpText = missionItem.GetComponent<UIForAchievement>().achievementUI.xpText;
			}
		}
	}

	/// <summary>
	/// Prepares the screen when this state becomes current. backStateID is captured first because
	/// every later branch, and both OnBack and OnClickCloseButton, decide pausing, screen
	/// visibility and the return target from it.
	/// </summary>
	public override void OnEnter()
	{
		if (InGameState.isPlayerPlaying && this.FakeBG != null)
		{
			this.FakeBG.SetActive(false);
		}
		// backID comes from the MenuState base; since StateID is copied by value, later changes to
		// backID do not alter where this visit returns.
		this.backStateID = this.backID;
		if (this.CityMapScreen != null)
		{
			this.CityMapScreen.transform.parent.gameObject.SetActive(false);
			this.CityMapScreen.SetActive(false);
		}
		// The mission tab is covered by missionHideObject in the main-menu scene, where Awake
		// built no mission rows, and uncovered in every other scene.
		if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
		{
			this.missionHideObject.SetActive(true);
		}
		else
		{
			this.missionHideObject.SetActive(false);
		}
		// When quests are off for this player, the parent of the first enable button is hidden;
		// index 0 is the tab that OnClickAchievementCategoryType maps to QuestsTab.
		if (!Global.shouldActivateQuestForPlayer)
		{
			this.enableButtons[0].transform.parent.gameObject.SetActive(false);
		}
		// Coming from gameplay, time is frozen and sound effects muted, and only OnBack and
		// OnClickCloseButton undo both, for this same backStateID. Because WaitForSeconds runs on
		// scaled time, the quest clock coroutines also stall while timeScale is 0, and
		// StartQuestTimer refuses to start at all.
		if (this.backStateID == StateID.InGameState)
		{
			Time.timeScale = 0f;
			SoundManager.instance.MuteAllSFXFromList(true);
			Global.invokedFromState = "GamePlayScreen";
		}
		else if (this.backStateID == StateID.LevelResultState)
		{
			Global.invokedFromState = "GameOverScreen";
		}
		else
		{
			Global.invokedFromState = "LevelSelectScreen";
		}
		base.enabled = true;
		// The menu HUD is shown and, when an InGameState component sits on the menu system object,
		// the in-game HUD is hidden, so the two HUDs are not visible together over this screen.
		CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(true);
		CitySelectionState.instance.menuHUD.SetActive(true);
		if (MenuSystem.instance.gameObject.GetComponent<InGameState>() != null)
		{
			MenuSystem.instance.gameObject.GetComponent<InGameState>().inGameHUD.transform.parent.gameObject.SetActive(false);
			MenuSystem.instance.gameObject.GetComponent<InGameState>().inGameHUD.SetActive(false);
		}
		// Grids go back to their Awake positions before the refresh. Global.newScreenTab is set to
		// AchievementsTab only after UpdateUI, so the layout pass inside this refresh follows
		// whichever tab was recorded before entering; SelectCategory(1) then shows the
		// achievements category.
		this.ResetScrollPosition();
		this.UpdateUI();
		Global.newScreenTab = "AchievementsTab";
		this.SelectCategory(1);
		this.achievementScreen.transform.parent.gameObject.SetActive(true);
		this.achievementScreen.SetActive(true);
		// Entered from level selection, the matching selection screen stays visible behind this
		// one and the gameplay root is hidden; entered from gameplay or results, both selection
		// screens are hidden and gameplay stays visible.
		if (this.backStateID == StateID.LevelSelectionState)
		{
			// The challenge screen is used when the current city's challenge is both unlocked and
			// enabled and the play button was not the entry path, or when a seasonal event is
			// running and its clicked flag equals 1.
			if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
			{
				this.challangelevelSelectionScreen.transform.parent.gameObject.SetActive(true);
				this.challangelevelSelectionScreen.SetActive(true);
			}
			else
			{
				this.levelSelectionScreen.transform.parent.gameObject.SetActive(true);
				this.levelSelectionScreen.SetActive(true);
			}
			this.gameplay.SetActive(false);
		}
		else if (this.backStateID == StateID.InGameState || this.backStateID == StateID.LevelResultState)
		{
			this.levelSelectionScreen.transform.parent.gameObject.SetActive(false);
			this.levelSelectionScreen.SetActive(false);
			if (this.challangelevelSelectionScreen.activeSelf)
			{
				this.challangelevelSelectionScreen.transform.parent.gameObject.SetActive(false);
				this.challangelevelSelectionScreen.SetActive(false);
			}
			this.gameplay.SetActive(true);
		}
		// A pending level-up is shown over this screen as soon as it opens; the coroutine belongs
		// to MainMenuState but is started on this component.
		if (Global.isPlayerLevelUp)
		{
			base.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
		// Cleared on every entry, so an automatic quest popup requested earlier is not carried
		// over into this visit.
		Global.autoEnableQuestPopup = false;
		// These two checks use the presence of InGameState.instance: with an instance present, the
		// normal or challenge selection view, chosen by the play-button flag, is hidden. OnExit
		// shows the same view again only when no such instance exists.
		if (this.NormalLevelselection != null && InGameState.instance && CitySelectionState.isPlayButtonClicked)
		{
			this.NormalLevelselection.transform.parent.gameObject.SetActive(false);
			this.NormalLevelselection.SetActive(false);
		}
		if (this.ChallengeLevelSelection != null && InGameState.instance && !CitySelectionState.isPlayButtonClicked)
		{
			this.ChallengeLevelSelection.transform.parent.gameObject.SetActive(false);
			this.ChallengeLevelSelection.SetActive(false);
		}
	}

	/// <summary>
	/// Reverses OnEnter's screen changes and clears the entry flags. It does not touch
	/// Time.timeScale; both OnBack and OnClickCloseButton restore it before they call changeState.
	/// </summary>
	public override void OnExit()
	{
		if (this.CityMapScreen != null)
		{
			this.CityMapScreen.transform.parent.gameObject.SetActive(true);
			this.CityMapScreen.SetActive(true);
		}
		base.enabled = false;
		AchievementsState.fromCitySelectionState = false;
		AchievementsState.fromMapScreen = false;
		this.achievementScreen.transform.parent.gameObject.SetActive(false);
		this.achievementScreen.SetActive(false);
		// Rebind returns the animator to its default state, so the next opening animation plays
		// from the beginning instead of from where this one stopped.
		this.achievementScreen.GetComponent<Animator>().Rebind();
		// An exit after entering from level selection completes the first quest onboarding step
		// when the player is eligible; the flag is then cleared so it applies to that single
		// visit.
		if (AchievementsState.comefromLevelSelection)
		{
			if (CustomQuestManager.isEligibleForQuest && !Global.IsQuestActivatedOnBoardingDone1)
			{
				Global.IsQuestActivatedOnBoardingDone1 = true;
			}
			AchievementsState.comefromLevelSelection = false;
		}
		if (this.NormalLevelselection != null && !InGameState.instance && CitySelectionState.isPlayButtonClicked)
		{
			this.NormalLevelselection.transform.parent.gameObject.SetActive(true);
			this.NormalLevelselection.SetActive(true);
		}
		if (this.ChallengeLevelSelection != null && !InGameState.instance && !CitySelectionState.isPlayButtonClicked)
		{
			this.ChallengeLevelSelection.transform.parent.gameObject.SetActive(true);
			this.ChallengeLevelSelection.SetActive(true);
		}
	}

	/// <summary>
	/// Closes the topmost layer first: the level-up screens, then the notification popup, the text
	/// popup, the gift box and its help popup, one per press. Only when none of them is open does
	/// it leave the state. Nothing happens at all while onboarding plays.
	/// </summary>
	public override void OnBack()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		if (Global.isPlayerLevelUp && (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf))
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
		}
		else if (MainMenuState.instance.notificationPopUp.activeSelf)
		{
			MainMenuState.instance.DisableNotificationPopUp();
		}
		else if (MainMenuState.instance.textPopUp.activeSelf)
		{
			MainMenuState.instance.DisableTextPopUp();
		}
		else if (this.giftBoxAnimation.activeSelf)
		{
			this.CloseGiftBox();
		}
		else if (this.giftBoxHelpPopup.activeSelf)
		{
			this.CloseGiftboxHelpPopup();
		}
		else
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			// Unlike OnClickCloseButton, the level-up coroutine is started here before the state
			// change.
			if (Global.isPlayerLevelUp)
			{
				base.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
			// Time and sound are restored only when returning to gameplay, the one case where
			// OnEnter froze them; effects stay muted if the player has sound effects switched off.
			if (this.backStateID == StateID.InGameState)
			{
				if (this.FakeBG != null)
				{
					this.FakeBG.SetActive(true);
				}
				Time.timeScale = 1f;
				if (Global.isSfxOn)
				{
					SoundManager.instance.MuteAllSFXFromList(false);
				}
			}
			MenuSystem.instance.changeState(this.backStateID, false);
		}
	}

	public void OnEnable()
	{
	}

	/// <summary>
	/// Unity calls Update only on an enabled component, so Escape acts as the back button only
	/// between OnEnter and OnExit.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.OnBack();
		}
	}

	/// <summary>
	/// Performs one pass of the countdown that StartQuestTimer loops over, with no wait, so it can
	/// run while Time.timeScale is 0, when StartQuestTimer does not start and WaitForSeconds does
	/// not advance. Expiry is handled the same way, except that rewards are summed in locals, the
	/// loading object is left alone, and the new-quest analytics event is only flagged through
	/// sendEventNewQuestLoadAtTimeScaleZero instead of being sent after a delay.
	/// </summary>
	private void runTimerWhenTimeScaleZero()
	{
		if (Global.shouldActivateQuestForPlayer)
		{
			TimeSpan questDuration = TimeSpan.FromHours(24.0);
			this.preTick = AchievementsState.tick;
			// Timing runs only when the device is online and both the server-time marker and the
			// quest start are stored. Offline, the no-internet notice is shown instead; online
			// with either value missing, nothing happens on this pass.
			if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.serverTimeForQuest) && !string.IsNullOrEmpty(CustomQuestManager.startQuestTimer))
			{
				// Where this class writes the start time it uses DateTime.ToString(), and it reads
				// it back with Convert.ToDateTime; both use the current culture, so the round trip
				// relies on the culture being the same at write and read.
				DateTime timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
				TimeSpan elapsedTime;
				if (!CustomQuestManager.isCheatEnabledForQuest)
				{
					elapsedTime = AchievementsState.currentServerDateTimeForQuest - timerStartDate;
				}
				else
				{
					elapsedTime = AchievementsState.currentServerDateTimeForQuest - timerStartDate;
				}
				// The counter stops at 5 and is shared with StartQuestTimer, so passes of either
				// method count toward it; at expiry it picks the load reason below and is then
				// reset.
				if (AchievementsState.counterForAnalyticsEvent < 5)
				{
					AchievementsState.counterForAnalyticsEvent++;
				}
				// Remaining time is 24 hours minus elapsed. Whole days are folded into the hours
				// so longer spans print correctly: remaining 1 day 1 h 3 m 4 s gives 25h:03m:04s,
				// and elapsed 2 h 30 m gives 21h:30m:00s.
				TimeSpan remainingTime = questDuration - elapsedTime;
				int hours = remainingTime.Hours + remainingTime.Days * 24;
				int minutes = remainingTime.Minutes;
				int seconds = remainingTime.Seconds;
				string timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hours, minutes, seconds);
				if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
				{
					this.questTimerText.text = timeRemaining;
					string popupText;
					if (Global.oldLanguageSelected == "Arabic")
					{
						popupText = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
					}
					else
					{
						popupText = Localization.Get("questGiftboxPopupText1");
					}
					popupText = popupText.Replace("$", timeRemaining);
					this.giftBoxTimerText.text = popupText;
				}
				// Once elapsed reaches 24 hours the remaining span is zero or negative, and all
				// parts of a TimeSpan share its sign, so all three are at most 0. Example: elapsed
				// 24 h 0 m 30 s gives parts 0, 0 and -30, which counts as expired; the display is
				// then forced to 00h:00m:00s.
				if (hours <= 0 && minutes <= 0 && seconds <= 0)
				{
					Global.autoEnableQuestPopup = true;
					hours = (minutes = (seconds = 0));
					timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hours, minutes, seconds);
					if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
					{
						this.questTimerText.text = timeRemaining;
						string popupText;
						if (Global.oldLanguageSelected == "Arabic")
						{
							popupText = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
						}
						else
						{
							popupText = Localization.Get("questGiftboxPopupText1");
						}
						popupText = popupText.Replace("$", timeRemaining);
						this.giftBoxTimerText.text = popupText;
					}
					// Ending the quest empties the stored start time, which is also the condition
					// AssignServerTime needs before it stores a new one.
					CustomQuestManager.isQuestEnded = true;
					CustomQuestManager.isQuestStarted = false;
					CustomQuestManager.isQuestCalloutShown = false;
					CustomQuestManager.startQuestTimer = string.Empty;
					// Moves to the next quest location index. From the last index it restarts at
					// 0, then takes the first index from there whose entry is not -1 and differs
					// from the previous index. With entries 4, -1, 7: previous 0 skips indices 0
					// and 1 and lands on 2; previous 2 restarts at 0 and picks 0. If no index
					// qualifies, the value is left as it was.
					int previousLocationIndex = Global.specificQuestLocationIndex;
					if (Global.specificQuestLocationIndex == CustomQuestManager.specificQuestLocation.Length - 1)
					{
						Global.specificQuestLocationIndex = 0;
					}
					for (int i = Global.specificQuestLocationIndex; i < CustomQuestManager.specificQuestLocation.Length; i++)
					{
						if (CustomQuestManager.specificQuestLocation[i] != -1 && previousLocationIndex != i)
						{
							Global.specificQuestLocationIndex = i;
							break;
						}
					}
					// Every quest that is unlocked but not yet claimed pays out automatically.
					// Stored amounts below 10 count as gems and those of 10 or more as coins:
					// amounts 5, 250 and 3 give 8 gems and 250 coins. Each paid quest is marked
					// claimed and locked, and its row loses the claim button and has its bar
					// emptied.
					int gemsReward = 0;
					int coinsReward = 0;
					// The loop length comes from currentRunningQuests, but it indexes
					// currentQuest, questUI and currentQuestRewardAmount, so each of them needs at
					// least that many entries; currentQuestRewardAmount has 3.
					for (int j = 0; j < CustomQuestManager.currentRunningQuests.Length; j++)
					{
						if (CustomQuestManager.currentQuest[j].isUnlocked && !CustomQuestManager.currentQuest[j].isClaimed)
						{
							if (AchievementsState.currentQuestRewardAmount[j] < 10)
							{
								gemsReward += AchievementsState.currentQuestRewardAmount[j];
							}
							else
							{
								coinsReward += AchievementsState.currentQuestRewardAmount[j];
							}
							CustomQuestManager.currentQuest[j].isClaimed = true;
							CustomQuestManager.currentQuest[j].isUnlocked = false;
							this.questUI[j].claimButtonObject.SetActive(false);
							this.questUI[j].achievementProgressBar.fillAmount = 0f;
						}
					}
					// A completely filled gift box that was not yet claimed adds 500 coins plus 2
					// gems, or 1 gem in the low-payout bucket, and is then put back to its empty,
					// closed look with the progress parent showing.
					if (this.giftBoxFillAmount.fillAmount == 1f && !Global.isGiftBoxClaimed)
					{
						if (!Global.isLowPayoutQuestBucket)
						{
							coinsReward += 500;
							gemsReward += 2;
						}
						else
						{
							coinsReward += 500;
							gemsReward++;
						}
						Global.isGiftBoxClaimed = true;
						this.giftBoxFillAmount.fillAmount = 0f;
						this.giftBoxOpenButton.SetActive(false);
						this.giftBoxProgressParent.SetActive(true);
						this.giftBoxAnimation.SetActive(false);
					}
					// Reporting and the popup run only while this screen is current. Otherwise the
					// rewards computed above are credited without them.
					if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
					{
						GameManager.TC += coinsReward;
						GameManager.TG += gemsReward;
						Global.sourceType = "quest_giftbox";
						Global.gcSourced = coinsReward.ToString();
						Global.pcSourced = gemsReward.ToString();
						Global.gcSourcedDouble = coinsReward;
						Global.pcSourcedDouble = gemsReward;
						Global.monetizedGCCollection += coinsReward;
						Global.monetizedPCCollection += gemsReward;
						Global.sourceName = "quest_giftbox";
						Global.offerID = "null";
						Global.pitchResult = "null";
						Global.pitchID = "null";
						AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
						// The currency event is sent even when both totals are 0; the popup only
						// appears when something was actually earned.
						if (coinsReward > 0 || gemsReward > 0)
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), string.Concat(new string[]
							{
								Localization.Get("questClaimed"),
								"\n",
								Localization.Get("youEarned"),
								" ",
								coinsReward.ToString(),
								" ",
								Localization.Get("coins"),
								", ",
								gemsReward.ToString(),
								" ",
								Localization.Get("gems")
							}));
						}
						coinsReward = (gemsReward = 0);
					}
					else
					{
						GameManager.TC += coinsReward;
						GameManager.TG += gemsReward;
					}
					// The completion tooltip is hidden and the city-selection quest callout, when
					// it exists, is shown again for the next quest.
					this.questCompletedToolTip.SetActive(false);
					if (CitySelectionState.instance.questCallout != null)
					{
						CitySelectionState.instance.questCallout.SetActive(true);
					}
					// Quest data is reset, and the saved reward amount for each running slot is
					// zeroed in PlayerPrefs under currentQuestRewardAmount followed by the slot
					// index.
					Global.ResetQuestData();
					for (int k = 0; k < CustomQuestManager.currentRunningQuests.Length; k++)
					{
						PlayerPrefs.SetInt("currentQuestRewardAmount" + k, 0);
					}
					// When online, a new 24-hour period starts at the current server time and tick
					// restarts from 0. Offline, the start time stays empty, so later passes skip
					// all timing until a start time is stored again.
					if (MenuSystem.CheckInternetConnection())
					{
						if (CustomQuestManager.isCheatEnabledForQuest)
						{
							AchievementsState.tick = 0;
							Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
							CustomQuestManager.startQuestTimer = AchievementsState.currentServerDateTimeForQuest.ToString();
							timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
						}
						else
						{
							AchievementsState.tick = 0;
							Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
							CustomQuestManager.startQuestTimer = AchievementsState.currentServerDateTimeForQuest.ToString();
							timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
						}
					}
					// Clears the running mark that StartQuestTimer sets and
					// SetCurrentServerTimeForQuest checks before starting that timer.
					this.isQuestTimerRunning = false;
					// Expiry found within the first four passes after a reset leaves the counter
					// below 5 and is reported as bootup_newday_refresh; later expiry reports
					// runtime_refresh. Example: found on the 3rd pass gives bootup_newday_refresh,
					// on the 8th (counter capped at 5) gives runtime_refresh.
					if (AchievementsState.counterForAnalyticsEvent < 5)
					{
						Global.questLoadReason = "bootup_newday_refresh";
					}
					else
					{
						Global.questLoadReason = "runtime_refresh";
					}
					AchievementsState.counterForAnalyticsEvent = 0;
					// InitQuest is called last, after the old quest's flags, saved amounts,
					// location index and start time have all been updated.
					CustomQuestManager.instance.InitQuest();
					this.sendEventNewQuestLoadAtTimeScaleZero = true;
				}
			}
			else if (!MenuSystem.CheckInternetConnection())
			{
				this.noInternetObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Sends quest_new_loaded straight away, with the same quest-activation check that
	/// StartQuestTimer applies after its two-second wait.
	/// </summary>
	private void DelayInSendEventAtTimeScaleZero()
	{
		if (Global.shouldActivateQuestForPlayer)
		{
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_new_loaded);
		}
	}

	/// <summary>
	/// Repaints every achievement row from CustomAchievementsManager, places unlocked-but-unclaimed
	/// rows first and claimed rows last, raises the achievements indicator when any row is
	/// claimable, and on the achievements tab resizes and repositions the grid. Any exception ends
	/// the method where it occurs, without rethrowing; in the scenes where Awake built no rows, the
	/// first row access throws and nothing is painted.
	/// </summary>
	public void SetAchievementUI()
	{
		try
		{
			for (int i = 0; i < this.achievementUI.Length; i++)
			{
				if (Global.oldLanguageSelected == "Arabic")
				{
					// Localization keys are 1-based: row 0 reads ach1 and achDesc1. In Arabic the
					// fixed text is also right-aligned, but only text currently anchored LowerLeft
					// is flipped; other alignments are kept.
					this.achievementUI[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("ach" + (i + 1)), false, false);
					if (this.achievementUI[i].titleText.alignment == TextAnchor.LowerLeft)
					{
						this.achievementUI[i].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					this.achievementUI[i].titleText.text = Localization.Get("ach" + (i + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					this.achievementUI[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("achDesc" + (i + 1)), false, false);
					if (this.achievementUI[i].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						this.achievementUI[i].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					this.achievementUI[i].descriptionText.text = Localization.Get("achDesc" + (i + 1));
				}
				// XP and coin rewards are shown as plain integers straight from the manager's
				// achievement at the same index.
				this.achievementUI[i].xpText.text = CustomAchievementsManager.customAchievements[i].xp.ToString();
				this.achievementUI[i].rewardText.text = CustomAchievementsManager.customAchievements[i].coins.ToString();
				// Rows 55 and 56 take progress from AssignAchivementCity7 instead of the stored
				// current/target pair. It writes both the text and the bar, which is why the same
				// range is tested again below for the fill.
				if (i >= 55 && i < 57)
				{
					this.AssignAchivementCity7(i);
				}
				else
				{
					this.achievementUI[i].currentProgressText.text = CustomAchievementsManager.customAchievements[i].currentProgress.ToString() + "/" + CustomAchievementsManager.customAchievements[i].targetProgress;
				}
				// Claimed rows show the tick and go to the end of the grid. Unclaimed rows show
				// reward info, and their claim button follows isUnlocked; unlocked ones move to
				// the front. Rows are visited in index order, so if rows 3 and 7 are both
				// unlocked, 7 ends up first and 3 second, while claimed rows keep ascending order
				// at the end.
				if (CustomAchievementsManager.customAchievements[i].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						this.achievementUI[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (this.achievementUI[i].statusText.alignment == TextAnchor.LowerLeft)
						{
							this.achievementUI[i].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						this.achievementUI[i].statusText.text = Localization.Get("completed");
					}
					this.achievementUI[i].tickObject.SetActive(true);
					this.achievementUI[i].claimInfoObject.SetActive(false);
					this.achievementUI[i].claimButtonObject.SetActive(false);
					this.achievementUI[i].achievementUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						this.achievementUI[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (this.achievementUI[i].statusText.alignment == TextAnchor.LowerLeft)
						{
							this.achievementUI[i].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						this.achievementUI[i].statusText.text = Localization.Get("reward");
					}
					this.achievementUI[i].tickObject.SetActive(false);
					this.achievementUI[i].claimInfoObject.SetActive(true);
					this.achievementUI[i].claimButtonObject.SetActive(CustomAchievementsManager.customAchievements[i].isUnlocked);
					if (CustomAchievementsManager.customAchievements[i].isUnlocked)
					{
						this.achievementUI[i].achievementUIObject.transform.SetAsFirstSibling();
					}
				}
				if (i >= 55 && i < 57)
				{
					this.AssignAchivementCity7(i);
				}
				else
				{
					// Fill is current divided by target as floats, for example 3 of 12 gives 0.25.
					this.achievementUI[i].achievementProgressBar.fillAmount = (float)CustomAchievementsManager.customAchievements[i].currentProgress / (float)CustomAchievementsManager.customAchievements[i].targetProgress;
				}
			}
			// Only the first claimable row matters: it raises the counter by one and stops, so one
			// call adds at most 1. The indicator's last child receives the exclamation mark text.
			// The test reads the button states the loop above has just set.
			for (int j = 0; j < this.achievementUI.Length; j++)
			{
				if (this.achievementUI[j].claimButtonObject.activeSelf)
				{
					this.achievementClaimIndicator++;
					if (!this.claimIndicators[0].activeSelf)
					{
						this.claimIndicators[0].SetActive(true);
					}
					this.claimIndicators[0].transform.GetChild(this.claimIndicators[0].transform.childCount - 1).GetComponent<Text>().text = "!";
					break;
				}
			}
			// The layout pass runs only on the achievements tab, and is skipped while the
			// manager's claimAchievementClicked flag is set; OnClickAchievementCategoryType clears
			// that flag when the missions tab is opened.
			if (Global.newScreenTab == "AchievementsTab" && !CustomAchievementsManager.instance.claimAchievementClicked)
			{
				int activeCount = 0;
				float rowHeight = 75.5f;
				int childCount = this.achievementGrid.transform.childCount;
				for (int k = 0; k < childCount; k++)
				{
					if (this.achievementGrid.transform.GetChild(k).gameObject.activeSelf)
					{
						activeCount++;
					}
				}
				// Height fits only the active rows, and the grid is moved half a row further per
				// hidden row from its Awake position. Example: 60 slots with 57 active give 3
				// hidden, y = start + 3 × 37.75 = start + 113.25, and height 57 × 75.5 = 4303.5;
				// width is always 100. The ScrollRect two parents up is switched off during the
				// move and back on afterwards.
				int hiddenCount = childCount - activeCount;
				this.achievementGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = false;
				float y = this.achievementGridPos.y + (float)hiddenCount * (rowHeight / 2f);
				float y2 = (float)activeCount * rowHeight;
				this.achievementGrid.sizeDelta = new Vector2(100f, y2);
				this.achievementGrid.localPosition = new Vector3(this.achievementGrid.localPosition.x, y, this.achievementGrid.localPosition.z);
				this.achievementGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = true;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Computes progress for rows 55 and 56 from stars rather than stored counters. While the
	/// achievement is locked, stars come from CalculateStarsPerCity; once unlocked, progress shows
	/// as the full target. Any other id changes nothing.
	/// </summary>
	private void AssignAchivementCity7(int id)
	{
		int stars = 0;
		switch (id)
		{
		case 55:
			if (!CustomAchievementsManager.customAchievements[id].isUnlocked)
			{
				stars = CustomAchievementsManager.instance.CalculateStarsPerCity(5);
			}
			else
			{
				stars = CustomAchievementsManager.customAchievements[id].targetProgress;
			}
			// Row 55 stores its progress capped at the target, so with a target of 30 and 34 stars
			// the text reads 30/30.
			if (stars >= CustomAchievementsManager.customAchievements[id].targetProgress)
			{
				CustomAchievementsManager.customAchievements[id].currentProgress = CustomAchievementsManager.customAchievements[id].targetProgress;
			}
			else
			{
				CustomAchievementsManager.customAchievements[id].currentProgress = stars;
			}
			this.achievementUI[id].currentProgressText.text = CustomAchievementsManager.customAchievements[id].currentProgress.ToString() + "/" + CustomAchievementsManager.customAchievements[id].targetProgress;
			this.achievementUI[id].achievementProgressBar.fillAmount = (float)stars / (float)CustomAchievementsManager.customAchievements[id].targetProgress;
			break;
		// Row 56 only displays the star count and never writes currentProgress, so its stored
		// counter is left as the manager set it.
		case 56:
			if (!CustomAchievementsManager.customAchievements[id].isUnlocked)
			{
				stars = CustomAchievementsManager.instance.CalculateStarsPerCity(-1);
			}
			else
			{
				stars = CustomAchievementsManager.customAchievements[id].targetProgress;
			}
			this.achievementUI[id].currentProgressText.text = stars.ToString() + "/" + CustomAchievementsManager.customAchievements[id].targetProgress;
			this.achievementUI[id].achievementProgressBar.fillAmount = (float)stars / (float)CustomAchievementsManager.customAchievements[id].targetProgress;
			break;
		}
	}

	/// <summary>
	/// Repaints the mission rows for one city's set. It hides every slot, then shows and fills only
	/// as many rows as the chosen missionSet has entries, so the passed array must be at least that
	/// long. Set index N reads missionSet N+1 and keys starting city N+1; an index outside 0 to 13
	/// leaves all slots hidden. The claim indicator and layout steps follow the switch.
	/// </summary>
	public void SetMissionsUI(MissionsUIItems[] missionUIItems, int missionUISetIndex)
	{
		// Exit for the scenes where Awake allocated mission items but built none: a null first
		// item means nothing can be painted. An empty array passes the test, and only the
		// indicator and layout steps then have any effect.
		if (this.missionUI[0].missionUIItems.Length > 0 && this.missionUI[0].missionUIItems[0] == null)
		{
			return;
		}
		// Slots are hidden through this state's own array while the cases fill the passed one;
		// UpdateUI passes that same array.
		for (int i = 0; i < this.missionUI[0].missionUIItems.Length; i++)
		{
			this.missionUI[0].missionUIItems[i].missionUIObject.SetActive(false);
		}
		switch (missionUISetIndex)
		{
		// Every case repeats the same steps for one set, changing only the set array and the key
		// prefix. Claimed missions go last with a tick; unclaimed ones show reward info, and
		// unlocked ones move to the front with a claim button, reversing the order of unlocked
		// rows as in SetAchievementUI. missionSet1 must be no longer than miss1IDs, which sized
		// the rows for city 0.
		case 0:
			for (int j = 0; j < MissionSystemManager.missionSet1.Length; j++)
			{
				missionUIItems[j].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					// Keys are 1-based here too: the first mission of set index 0 reads
					// city1mission1 and city1missionDesc1.
					missionUIItems[j].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city1mission" + (j + 1)), false, false);
					if (missionUIItems[j].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[j].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[j].titleText.text = Localization.Get("city1mission" + (j + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[j].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city1missionDesc" + (j + 1)), false, false);
					if (missionUIItems[j].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[j].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[j].descriptionText.text = Localization.Get("city1missionDesc" + (j + 1));
				}
				missionUIItems[j].xpText.text = MissionSystemManager.missionSet1[j].xp.ToString();
				missionUIItems[j].rewardText.text = MissionSystemManager.missionSet1[j].coins.ToString();
				missionUIItems[j].currentProgressText.text = MissionSystemManager.missionSet1[j].currentProgress.ToString() + "/" + MissionSystemManager.missionSet1[j].targetProgress;
				// A claimed mission keeps its progress text but loses both the claim button and
				// the reward info, and the tick replaces them.
				if (MissionSystemManager.missionSet1[j].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[j].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[j].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[j].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[j].statusText.text = Localization.Get("completed");
					}
					missionUIItems[j].tickObject.SetActive(true);
					missionUIItems[j].claimInfoObject.SetActive(false);
					missionUIItems[j].claimButtonObject.SetActive(false);
					missionUIItems[j].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[j].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[j].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[j].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[j].statusText.text = Localization.Get("reward");
					}
					missionUIItems[j].tickObject.SetActive(false);
					missionUIItems[j].claimInfoObject.SetActive(true);
					// The button is set on every refresh, so a mission that is no longer unlocked
					// loses its claim button the next time this runs.
					missionUIItems[j].claimButtonObject.SetActive(MissionSystemManager.missionSet1[j].isUnlocked);
					if (MissionSystemManager.missionSet1[j].isUnlocked)
					{
						missionUIItems[j].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				// Fill is progress over target as floats, for example 2 of 5 gives 0.4.
				missionUIItems[j].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet1[j].currentProgress / (float)MissionSystemManager.missionSet1[j].targetProgress;
			}
			break;
		// Set index 1 fills from missionSet2, which must be no longer than miss2IDs, the list
		// Awake used to size the rows for city 1.
		case 1:
			for (int k = 0; k < MissionSystemManager.missionSet2.Length; k++)
			{
				missionUIItems[k].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[k].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city2mission" + (k + 1)), false, false);
					if (missionUIItems[k].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[k].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[k].titleText.text = Localization.Get("city2mission" + (k + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[k].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city2missionDesc" + (k + 1)), false, false);
					if (missionUIItems[k].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[k].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[k].descriptionText.text = Localization.Get("city2missionDesc" + (k + 1));
				}
				missionUIItems[k].xpText.text = MissionSystemManager.missionSet2[k].xp.ToString();
				missionUIItems[k].rewardText.text = MissionSystemManager.missionSet2[k].coins.ToString();
				missionUIItems[k].currentProgressText.text = MissionSystemManager.missionSet2[k].currentProgress.ToString() + "/" + MissionSystemManager.missionSet2[k].targetProgress;
				if (MissionSystemManager.missionSet2[k].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[k].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[k].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[k].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[k].statusText.text = Localization.Get("completed");
					}
					missionUIItems[k].tickObject.SetActive(true);
					missionUIItems[k].claimInfoObject.SetActive(false);
					missionUIItems[k].claimButtonObject.SetActive(false);
					missionUIItems[k].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[k].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[k].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[k].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[k].statusText.text = Localization.Get("reward");
					}
					missionUIItems[k].tickObject.SetActive(false);
					missionUIItems[k].claimInfoObject.SetActive(true);
					missionUIItems[k].claimButtonObject.SetActive(MissionSystemManager.missionSet2[k].isUnlocked);
					if (MissionSystemManager.missionSet2[k].isUnlocked)
					{
						missionUIItems[k].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[k].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet2[k].currentProgress / (float)MissionSystemManager.missionSet2[k].targetProgress;
			}
			break;
		// Set index 2 fills from missionSet3; rows were sized for city 2 from miss3IDs, so
		// missionSet3 may not exceed that length.
		case 2:
			for (int l = 0; l < MissionSystemManager.missionSet3.Length; l++)
			{
				missionUIItems[l].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[l].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city3mission" + (l + 1)), false, false);
					if (missionUIItems[l].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[l].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[l].titleText.text = Localization.Get("city3mission" + (l + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[l].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city3missionDesc" + (l + 1)), false, false);
					if (missionUIItems[l].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[l].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[l].descriptionText.text = Localization.Get("city3missionDesc" + (l + 1));
				}
				missionUIItems[l].xpText.text = MissionSystemManager.missionSet3[l].xp.ToString();
				missionUIItems[l].rewardText.text = MissionSystemManager.missionSet3[l].coins.ToString();
				missionUIItems[l].currentProgressText.text = MissionSystemManager.missionSet3[l].currentProgress.ToString() + "/" + MissionSystemManager.missionSet3[l].targetProgress;
				if (MissionSystemManager.missionSet3[l].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[l].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[l].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[l].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[l].statusText.text = Localization.Get("completed");
					}
					missionUIItems[l].tickObject.SetActive(true);
					missionUIItems[l].claimInfoObject.SetActive(false);
					missionUIItems[l].claimButtonObject.SetActive(false);
					missionUIItems[l].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[l].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[l].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[l].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[l].statusText.text = Localization.Get("reward");
					}
					missionUIItems[l].tickObject.SetActive(false);
					missionUIItems[l].claimInfoObject.SetActive(true);
					missionUIItems[l].claimButtonObject.SetActive(MissionSystemManager.missionSet3[l].isUnlocked);
					if (MissionSystemManager.missionSet3[l].isUnlocked)
					{
						missionUIItems[l].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[l].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet3[l].currentProgress / (float)MissionSystemManager.missionSet3[l].targetProgress;
			}
			break;
		// Set index 3 reads missionSet4 against rows sized from miss4IDs for city 3; a longer set
		// would index past the built rows.
		case 3:
			for (int m = 0; m < MissionSystemManager.missionSet4.Length; m++)
			{
				missionUIItems[m].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[m].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city4mission" + (m + 1)), false, false);
					if (missionUIItems[m].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[m].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[m].titleText.text = Localization.Get("city4mission" + (m + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[m].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city4missionDesc" + (m + 1)), false, false);
					if (missionUIItems[m].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[m].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[m].descriptionText.text = Localization.Get("city4missionDesc" + (m + 1));
				}
				missionUIItems[m].xpText.text = MissionSystemManager.missionSet4[m].xp.ToString();
				missionUIItems[m].rewardText.text = MissionSystemManager.missionSet4[m].coins.ToString();
				missionUIItems[m].currentProgressText.text = MissionSystemManager.missionSet4[m].currentProgress.ToString() + "/" + MissionSystemManager.missionSet4[m].targetProgress;
				if (MissionSystemManager.missionSet4[m].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[m].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[m].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[m].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[m].statusText.text = Localization.Get("completed");
					}
					missionUIItems[m].tickObject.SetActive(true);
					missionUIItems[m].claimInfoObject.SetActive(false);
					missionUIItems[m].claimButtonObject.SetActive(false);
					missionUIItems[m].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[m].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[m].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[m].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[m].statusText.text = Localization.Get("reward");
					}
					missionUIItems[m].tickObject.SetActive(false);
					missionUIItems[m].claimInfoObject.SetActive(true);
					missionUIItems[m].claimButtonObject.SetActive(MissionSystemManager.missionSet4[m].isUnlocked);
					if (MissionSystemManager.missionSet4[m].isUnlocked)
					{
						missionUIItems[m].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[m].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet4[m].currentProgress / (float)MissionSystemManager.missionSet4[m].targetProgress;
			}
			break;
		// Set index 4 pairs missionSet5 with the rows Awake sized from miss5IDs for city 4.
		case 4:
			for (int n = 0; n < MissionSystemManager.missionSet5.Length; n++)
			{
				missionUIItems[n].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[n].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city5mission" + (n + 1)), false, false);
					if (missionUIItems[n].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[n].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[n].titleText.text = Localization.Get("city5mission" + (n + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[n].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city5missionDesc" + (n + 1)), false, false);
					if (missionUIItems[n].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[n].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[n].descriptionText.text = Localization.Get("city5missionDesc" + (n + 1));
				}
				missionUIItems[n].xpText.text = MissionSystemManager.missionSet5[n].xp.ToString();
				missionUIItems[n].rewardText.text = MissionSystemManager.missionSet5[n].coins.ToString();
				missionUIItems[n].currentProgressText.text = MissionSystemManager.missionSet5[n].currentProgress.ToString() + "/" + MissionSystemManager.missionSet5[n].targetProgress;
				if (MissionSystemManager.missionSet5[n].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[n].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[n].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[n].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[n].statusText.text = Localization.Get("completed");
					}
					missionUIItems[n].tickObject.SetActive(true);
					missionUIItems[n].claimInfoObject.SetActive(false);
					missionUIItems[n].claimButtonObject.SetActive(false);
					missionUIItems[n].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[n].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[n].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[n].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[n].statusText.text = Localization.Get("reward");
					}
					missionUIItems[n].tickObject.SetActive(false);
					missionUIItems[n].claimInfoObject.SetActive(true);
					missionUIItems[n].claimButtonObject.SetActive(MissionSystemManager.missionSet5[n].isUnlocked);
					if (MissionSystemManager.missionSet5[n].isUnlocked)
					{
						missionUIItems[n].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[n].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet5[n].currentProgress / (float)MissionSystemManager.missionSet5[n].targetProgress;
			}
			break;
		// Set index 5 pairs missionSet6 with rows sized from miss6IDs; only its entries are shown,
		// other slots stay hidden from the first loop.
		case 5:
			for (int index = 0; index < MissionSystemManager.missionSet6.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city6mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city6mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city6missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city6missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet6[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet6[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet6[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet6[index].targetProgress;
				if (MissionSystemManager.missionSet6[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet6[index].isUnlocked);
					if (MissionSystemManager.missionSet6[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet6[index].currentProgress / (float)MissionSystemManager.missionSet6[index].targetProgress;
			}
			break;
		// Set index 6 pairs missionSet7 with rows sized from miss7IDs for city 6.
		case 6:
			for (int index = 0; index < MissionSystemManager.missionSet7.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city7mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city7mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city7missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city7missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet7[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet7[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet7[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet7[index].targetProgress;
				if (MissionSystemManager.missionSet7[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet7[index].isUnlocked);
					if (MissionSystemManager.missionSet7[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet7[index].currentProgress / (float)MissionSystemManager.missionSet7[index].targetProgress;
			}
			break;
		// Set index 7 pairs missionSet8 with rows sized from miss8IDs for city 7.
		case 7:
			for (int index = 0; index < MissionSystemManager.missionSet8.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city8mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city8mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city8missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city8missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet8[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet8[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet8[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet8[index].targetProgress;
				if (MissionSystemManager.missionSet8[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet8[index].isUnlocked);
					if (MissionSystemManager.missionSet8[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet8[index].currentProgress / (float)MissionSystemManager.missionSet8[index].targetProgress;
			}
			break;
		// Set index 8 pairs missionSet9 with rows sized from miss9IDs for city 8.
		case 8:
			for (int index = 0; index < MissionSystemManager.missionSet9.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city9mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city9mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city9missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city9missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet9[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet9[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet9[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet9[index].targetProgress;
				if (MissionSystemManager.missionSet9[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet9[index].isUnlocked);
					if (MissionSystemManager.missionSet9[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet9[index].currentProgress / (float)MissionSystemManager.missionSet9[index].targetProgress;
			}
			break;
		// Set index 9 is the first with a two-digit key prefix: missionSet10 uses keys starting
		// city10mission, and rows were sized from miss10IDs.
		case 9:
			for (int index = 0; index < MissionSystemManager.missionSet10.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city10mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city10mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city10missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city10missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet10[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet10[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet10[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet10[index].targetProgress;
				if (MissionSystemManager.missionSet10[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet10[index].isUnlocked);
					if (MissionSystemManager.missionSet10[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet10[index].currentProgress / (float)MissionSystemManager.missionSet10[index].targetProgress;
			}
			break;
		// Set index 10 pairs missionSet11 and keys starting city11mission with rows sized from
		// miss11IDs.
		case 10:
			for (int index = 0; index < MissionSystemManager.missionSet11.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city11mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city11mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city11missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city11missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet11[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet11[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet11[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet11[index].targetProgress;
				if (MissionSystemManager.missionSet11[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet11[index].isUnlocked);
					if (MissionSystemManager.missionSet11[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet11[index].currentProgress / (float)MissionSystemManager.missionSet11[index].targetProgress;
			}
			break;
		// Set index 11 pairs missionSet12 with rows sized from miss12IDs for city 11.
		case 11:
			for (int index = 0; index < MissionSystemManager.missionSet12.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city12mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city12mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city12missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city12missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet12[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet12[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet12[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet12[index].targetProgress;
				if (MissionSystemManager.missionSet12[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet12[index].isUnlocked);
					if (MissionSystemManager.missionSet12[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet12[index].currentProgress / (float)MissionSystemManager.missionSet12[index].targetProgress;
			}
			break;
		// Set index 12 pairs missionSet13 with rows sized from miss13IDs for city 12.
		case 12:
			for (int index = 0; index < MissionSystemManager.missionSet13.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city13mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city13mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city13missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city13missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet13[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet13[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet13[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet13[index].targetProgress;
				if (MissionSystemManager.missionSet13[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet13[index].isUnlocked);
					if (MissionSystemManager.missionSet13[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet13[index].currentProgress / (float)MissionSystemManager.missionSet13[index].targetProgress;
			}
			break;
		// Set index 13 is the last one handled; missionSet14 pairs with rows sized from miss14IDs,
		// the last list Awake recognizes.
		case 13:
			for (int index = 0; index < MissionSystemManager.missionSet14.Length; index++)
			{
				missionUIItems[index].missionUIObject.SetActive(true);
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city14mission" + (index + 1)), false, false);
					if (missionUIItems[index].titleText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].titleText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].titleText.text = Localization.Get("city14mission" + (index + 1));
				}
				if (Global.oldLanguageSelected == "Arabic")
				{
					missionUIItems[index].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city14missionDesc" + (index + 1)), false, false);
					if (missionUIItems[index].descriptionText.alignment == TextAnchor.LowerLeft)
					{
						missionUIItems[index].descriptionText.alignment = TextAnchor.LowerRight;
					}
				}
				else
				{
					missionUIItems[index].descriptionText.text = Localization.Get("city14missionDesc" + (index + 1));
				}
				missionUIItems[index].xpText.text = MissionSystemManager.missionSet14[index].xp.ToString();
				missionUIItems[index].rewardText.text = MissionSystemManager.missionSet14[index].coins.ToString();
				missionUIItems[index].currentProgressText.text = MissionSystemManager.missionSet14[index].currentProgress.ToString() + "/" + MissionSystemManager.missionSet14[index].targetProgress;
				if (MissionSystemManager.missionSet14[index].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("completed");
					}
					missionUIItems[index].tickObject.SetActive(true);
					missionUIItems[index].claimInfoObject.SetActive(false);
					missionUIItems[index].claimButtonObject.SetActive(false);
					missionUIItems[index].missionUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[index].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (missionUIItems[index].statusText.alignment == TextAnchor.LowerLeft)
						{
							missionUIItems[index].statusText.alignment = TextAnchor.LowerRight;
						}
					}
					else
					{
						missionUIItems[index].statusText.text = Localization.Get("reward");
					}
					missionUIItems[index].tickObject.SetActive(false);
					missionUIItems[index].claimInfoObject.SetActive(true);
					missionUIItems[index].claimButtonObject.SetActive(MissionSystemManager.missionSet14[index].isUnlocked);
					if (MissionSystemManager.missionSet14[index].isUnlocked)
					{
						missionUIItems[index].missionUIObject.transform.SetAsFirstSibling();
					}
				}
				missionUIItems[index].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet14[index].currentProgress / (float)MissionSystemManager.missionSet14[index].targetProgress;
			}
			break;
		}
		// The first claimable row raises the mission counter by one and puts the exclamation mark
		// on indicators 1 and 2. Indicator 2 is only relabelled here; its visibility is set at the
		// end of UpdateUI.
		for (int itemIndex = 0; itemIndex < missionUIItems.Length; itemIndex++)
		{
			if (missionUIItems[itemIndex].claimButtonObject.activeSelf)
			{
				this.missionClaimIndicator++;
				if (!this.claimIndicators[1].activeSelf)
				{
					this.claimIndicators[1].SetActive(true);
				}
				this.claimIndicators[1].transform.GetChild(this.claimIndicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
				this.claimIndicators[2].transform.GetChild(this.claimIndicators[2].transform.childCount - 1).GetComponent<Text>().text = "!";
				break;
			}
		}
		// Same layout pass as for achievements, on the missions tab and only while the
		// mission-claim flag is clear; opening the achievements tab clears that flag. Example: 10
		// slots with 6 active give 4 hidden, y = start + 151 and height 453.
		if (Global.newScreenTab == "MissionsTab" && !MissionSystemManager.instance.claimMissionRewardClicked)
		{
			int activeCount = 0;
			float rowHeight = 75.5f;
			int childCount = this.missionGrid.transform.childCount;
			for (int childIndex = 0; childIndex < childCount; childIndex++)
			{
				if (this.missionGrid.transform.GetChild(childIndex).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			int hiddenCount = childCount - activeCount;
			this.missionGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = false;
			float y = this.missionGridPos.y + (float)hiddenCount * (rowHeight / 2f);
			float y2 = (float)activeCount * rowHeight;
			this.missionGrid.sizeDelta = new Vector2(100f, y2);
			this.missionGrid.localPosition = new Vector3(this.missionGrid.localPosition.x, y, this.missionGrid.localPosition.z);
			this.missionGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = true;
		}
	}

	/// <summary>
	/// Full refresh of the screen and the claim indicators. The three counters restart at 0, and
	/// each row painter adds at most 1 to its own, so the achievement and mission counters end at 0
	/// or 1. Missions are checked and painted first; then every still-locked achievement is
	/// re-checked before the achievements are painted, so the rows show any unlock found in this
	/// call.
	/// </summary>
	public void UpdateUI()
	{
		this.achievementClaimIndicator = (this.missionClaimIndicator = (this.questClaimIndicator = 0));
		MissionSystemManager.instance.CheckMissions();
		if (this.missionUI.Length > 0)
		{
			// The city ID doubles as the set index that SetMissionsUI switches on.
			this.SetMissionsUI(this.missionUI[0].missionUIItems, Global.cityID);
		}
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			if (!CustomAchievementsManager.customAchievements[i].isUnlocked)
			{
				CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
			}
		}
		this.SetAchievementUI();
		// Quest rows are painted and the quest data saved only while quests are active for this
		// player.
		if (Global.shouldActivateQuestForPlayer)
		{
			this.SetQuestUI();
			Global.SaveQuestData();
		}
		// On city selection, only the summary indicator at index 3 is driven, from the achievement
		// and quest counts; missions are left out there.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			this.buttonIndicator = this.achievementClaimIndicator + this.questClaimIndicator;
			if (this.buttonIndicator == 0)
			{
				this.claimIndicators[3].SetActive(false);
			}
			else
			{
				this.claimIndicators[3].SetActive(true);
				this.claimIndicators[3].transform.GetChild(this.claimIndicators[3].transform.childCount - 1).GetComponent<Text>().text = "!";
			}
		}
		else if (MenuSystem.instance.CurrentStateID != StateID.AchievementState && this.claimIndicators.Length > 3 && SceneManager.GetActiveScene().name != "MainMenu")
		{
			// Outside city selection and this screen, and not in the main menu, every indicator
			// from index 3 onward shows the combined count including missions. The loop also
			// covers index 9, but the quest step at the end sets index 9 again, so in the end it
			// follows quests alone.
			this.buttonIndicator = this.achievementClaimIndicator + this.missionClaimIndicator + this.questClaimIndicator;
			for (int k = 3; k < this.claimIndicators.Length; k++)
			{
				if (this.buttonIndicator == 0)
				{
					this.claimIndicators[k].SetActive(false);
				}
				else
				{
					this.claimIndicators[k].SetActive(true);
					this.claimIndicators[k].transform.GetChild(this.claimIndicators[k].transform.childCount - 1).GetComponent<Text>().text = "!";
				}
			}
		}
		// Indicators 0, then 1 and 2, then 9 follow the achievement, mission and quest counters.
		// Index 9 is read unconditionally, so claimIndicators needs at least ten entries.
		if (this.achievementClaimIndicator == 0)
		{
			this.claimIndicators[0].SetActive(false);
		}
		else
		{
			this.claimIndicators[0].SetActive(true);
		}
		if (this.missionClaimIndicator == 0)
		{
			this.claimIndicators[1].SetActive(false);
			this.claimIndicators[2].SetActive(false);
		}
		else
		{
			this.claimIndicators[1].SetActive(true);
			this.claimIndicators[2].SetActive(true);
		}
		if (this.questClaimIndicator == 0)
		{
			this.claimIndicators[9].SetActive(false);
			return;
		}
		this.claimIndicators[9].SetActive(true);
	}

	/// <summary>
	/// Lighter refresh for the city map: achievements and quests only, with no mission check or
	/// repaint and no quest save, and quest rows depend on eligibility rather than
	/// shouldActivateQuestForPlayer. The mission counter is not reset here, and only indicator 3 is
	/// touched, and only while city selection is current.
	/// </summary>
	public void UpdateUIForCityMap()
	{
		this.achievementClaimIndicator = (this.questClaimIndicator = 0);
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			if (!CustomAchievementsManager.customAchievements[i].isUnlocked)
			{
				CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
			}
		}
		this.SetAchievementUI();
		if (CustomQuestManager.isEligibleForQuest)
		{
			this.SetQuestUI();
		}
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			this.buttonIndicator = this.achievementClaimIndicator + this.questClaimIndicator;
			if (this.buttonIndicator == 0)
			{
				this.claimIndicators[3].SetActive(false);
				return;
			}
			this.claimIndicators[3].SetActive(true);
			this.claimIndicators[3].transform.GetChild(this.claimIndicators[3].transform.childCount - 1).GetComponent<Text>().text = "!";
		}
	}

	/// <summary>
	/// Shows the category at the given index and hides the rest, toggling the matching enable and
	/// disable buttons, so both button arrays need at least as many entries as categories. Every
	/// call sends the missions_and_achievements_shown analytics event, including the call OnEnter
	/// makes.
	/// </summary>
	public void SelectCategory(int index)
	{
		Debug.Log("Global.isMissionOnBoardingDone:\t" + Global.isMissionOnBoardingDone);
		Debug.Log("Global.isLetsStartCookingOnBoardingDone:\t" + Global.isLetsStartCookingOnBoardingDone);
		// If the first mission onboarding hint is showing, selecting any category dismisses it; it
		// is not marked as done here.
		if (OnBoarding.instance.onBoardingPlaying && !Global.isMissionOnBoardingDone && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
		}
		// Index 0, the quests tab, puts both grids back at their Awake positions.
		if (index == 0)
		{
			this.ResetScrollPosition();
		}
		for (int i = 0; i < this.categories.Length; i++)
		{
			if (i == index)
			{
				this.categories[i].SetActive(true);
				this.enableButtons[i].SetActive(true);
				this.disableButtons[i].SetActive(false);
			}
			else
			{
				this.categories[i].SetActive(false);
				this.enableButtons[i].SetActive(false);
				this.disableButtons[i].SetActive(true);
			}
		}
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.missions_and_achievements_shown);
	}

	/// <summary>
	/// Tab button handler. Button 1 opens achievements, 2 missions and 0 quests; any other value
	/// only refreshes. The tab name is stored before UpdateUI so that refresh lays out the chosen
	/// tab's grid, and SelectCategory then switches the visible category. While the level-up screen
	/// shows outside onboarding, the tap is refused with the disabled sound.
	/// </summary>
	public void OnClickAchievementCategoryType(int buttonIndex)
	{
		if (Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying && MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch (buttonIndex)
		{
		case 1:
			Global.newScreenTab = "AchievementsTab";
			// Opening achievements clears the mission claim flag, and opening missions clears the
			// achievement one, so a stale claim on the other tab does not hold back its layout
			// pass when the player returns to it.
			MissionSystemManager.instance.claimMissionRewardClicked = false;
			break;
		case 2:
			CustomAchievementsManager.instance.claimAchievementClicked = false;
			// Tapping missions during the second mission onboarding hint closes it, stops
			// onboarding playback and marks mission onboarding done. Otherwise, when that hint is
			// current and its object is visible, it is closed and playback stopped without marking
			// it done.
			if (OnBoarding.instance.onBoardingPlaying && !Global.isMissionOnBoardingDone && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg2)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg2);
				OnBoarding.instance.onBoardingPlaying = false;
				Global.isMissionOnBoardingDone = true;
			}
			else if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg2 && OnBoarding.instance.inGameOnBoardingObjs[68].activeSelf)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg2);
				OnBoarding.instance.onBoardingPlaying = false;
			}
			Global.newScreenTab = "MissionsTab";
			break;
		case 0:
			Global.newScreenTab = "QuestsTab";
			break;
		}
		this.UpdateUI();
		this.SelectCategory(buttonIndex);
	}

	/// <summary>
	/// Close button. Like OnBack it does nothing during onboarding and is refused while the
	/// level-up screen shows, but instead of closing popups one at a time it clears any open
	/// notification or text popup together with their texts and then leaves. The level-up coroutine
	/// starts after the state change, the reverse of OnBack.
	/// </summary>
	public void OnClickCloseButton()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
		{
			MainMenuState.instance.notificationPopUp.SetActive(false);
			MainMenuState.instance.notificationText.text = string.Empty;
			MainMenuState.instance.notificationTitleText.text = string.Empty;
		}
		if (MainMenuState.instance.textPopUp.activeInHierarchy)
		{
			MainMenuState.instance.textPopUp.SetActive(false);
			MainMenuState.instance.popupText.text = string.Empty;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Restores time and sound only when returning to gameplay, the case in which OnEnter froze
		// them.
		if (this.backStateID == StateID.InGameState)
		{
			Time.timeScale = 1f;
			if (Global.isSfxOn)
			{
				SoundManager.instance.MuteAllSFXFromList(false);
			}
		}
		MenuSystem.instance.changeState(this.backStateID, false);
		if (Global.isPlayerLevelUp)
		{
			base.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	/// <summary>
	/// Puts both grids back at the positions Awake recorded, undoing scrolling and any shift from
	/// the layout passes.
	/// </summary>
	private void ResetScrollPosition()
	{
		this.achievementGrid.localPosition = this.achievementGridPos;
		this.missionGrid.localPosition = this.missionGridPos;
	}

	public void SetQuestUI()
	{
	}

	public void PlayGiftAnimation()
	{
	}

	public void CloseGiftBox()
	{
	}

	/// <summary>
	/// Quest clock. It waits for a stored server-time marker and for waitForInitialization to
	/// become true, uses up that flag, and starts StartQuestTimer once if a quest is running and no
	/// timer is marked running. Then, without end, each step waits at least one second of scaled
	/// time and adds exactly one to tick and one second to currentServerDateTimeForQuest. While
	/// Time.timeScale is 0 the clock stands still; its starting value is set elsewhere.
	/// </summary>
	private IEnumerator SetCurrentServerTimeForQuest()
	{
		yield return new WaitUntil(() => !string.IsNullOrEmpty(Global.serverTimeForQuest));
		bool val = true;
		// The local is compared with the static field each frame, so the wait ends on the first
		// frame in which waitForInitialization is true; it is set back to false right after, so
		// each signal is used once.
		yield return new WaitUntil(() => val == AchievementsState.waitForInitialization);
		this.isRunningForTimer = true;
		AchievementsState.waitForInitialization = false;
		if (!this.isQuestTimerRunning && CustomQuestManager.isQuestStarted)
		{
			base.StartCoroutine(this.StartQuestTimer());
		}
		for (;;)
		{
			AchievementsState.tick++;
			AchievementsState.currentServerDateTimeForQuest = AchievementsState.currentServerDateTimeForQuest.AddSeconds(1.0);
			yield return new WaitForSeconds(1f);
		}
	}

	public void RefreshQuest()
	{
	}

	/// <summary>
	/// Stores the current server time as both the server-time marker and the quest start, but only
	/// when online and no start is stored yet, so calling it during a running 24-hour period leaves
	/// that period unchanged.
	/// </summary>
	public void AssignServerTime()
	{
		if (MenuSystem.CheckInternetConnection() && string.IsNullOrEmpty(CustomQuestManager.startQuestTimer))
		{
			if (CustomQuestManager.isCheatEnabledForQuest)
			{
				Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
				CustomQuestManager.startQuestTimer = AchievementsState.currentServerDateTimeForQuest.ToString();
				return;
			}
			Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
			CustomQuestManager.startQuestTimer = AchievementsState.currentServerDateTimeForQuest.ToString();
		}
	}

	public void RestartTimer()
	{
	}

	/// <summary>
	/// One-off repaint of the countdown with the same arithmetic as the timer loop, but without the
	/// online check or any expiry handling. It parses startQuestTimer without checking it, so a
	/// start time must already be stored when this is called.
	/// </summary>
	public void UpdateTimer()
	{
		DateTime timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
		TimeSpan questDuration = TimeSpan.FromHours(24.0);
		TimeSpan elapsedTime;
		if (!CustomQuestManager.isCheatEnabledForQuest)
		{
			elapsedTime = AchievementsState.currentServerDateTimeForQuest - timerStartDate;
		}
		else
		{
			elapsedTime = AchievementsState.currentServerDateTimeForQuest - timerStartDate;
		}
		TimeSpan remainingTime = questDuration - elapsedTime;
		int hours = remainingTime.Hours + remainingTime.Days * 24;
		int minutes = remainingTime.Minutes;
		int seconds = remainingTime.Seconds;
		string timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hours, minutes, seconds);
		// Texts are written only while this screen is current; the gift-box popup text replaces
		// every dollar sign in the localized template with the countdown.
		if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
		{
			this.questTimerText.text = timeRemaining;
			string popupText;
			if (Global.oldLanguageSelected == "Arabic")
			{
				popupText = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
			}
			else
			{
				popupText = Localization.Get("questGiftboxPopupText1");
			}
			popupText = popupText.Replace("$", timeRemaining);
			this.giftBoxTimerText.text = popupText;
		}
	}

	/// <summary>
	/// Coroutine that checks the quest countdown about once per scaled second while a quest is
	/// started, and does not start when quests are off or time is frozen. On expiry it pays
	/// unclaimed rewards into the static coins and gems totals, ends the quest, starts a new
	/// 24-hour period from the server time, asks CustomQuestManager for new quests, waits two
	/// seconds, sends quest_new_loaded and stops.
	/// </summary>
	public IEnumerator StartQuestTimer()
	{
		if (!Global.shouldActivateQuestForPlayer || Time.timeScale == 0f)
		{
			yield break;
		}
		// Set before the loop, so SetCurrentServerTimeForQuest does not start a second copy.
		this.isQuestTimerRunning = true;
		// The condition is rechecked after every one-second wait, so clearing isQuestStarted
		// elsewhere ends the loop on the next pass.
		while (CustomQuestManager.isQuestStarted)
		{
			// Same preconditions as the single-pass method: online, with both the server-time
			// marker and the start time stored; offline, the no-internet object is shown and the
			// loop keeps polling.
			if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.serverTimeForQuest) && !string.IsNullOrEmpty(CustomQuestManager.startQuestTimer))
			{
				DateTime timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
				TimeSpan installTime = TimeSpan.FromHours(24.0);
				TimeSpan elapsedTime;
				if (!CustomQuestManager.isCheatEnabledForQuest)
				{
					elapsedTime = AchievementsState.currentServerDateTimeForQuest - timerStartDate;
				}
				else
				{
					elapsedTime = AchievementsState.currentServerDateTimeForQuest - timerStartDate;
				}
				if (AchievementsState.counterForAnalyticsEvent < 5)
				{
					AchievementsState.counterForAnalyticsEvent++;
				}
				// Same countdown arithmetic as the single-pass method: 24 hours minus elapsed,
				// with whole days folded into the hour count.
				TimeSpan remaingTime = installTime - elapsedTime;
				int hour = remaingTime.Hours + remaingTime.Days * 24;
				int min = remaingTime.Minutes;
				int sec = remaingTime.Seconds;
				string timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
				if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
				{
					this.questTimerText.text = timeRemaining;
					string popupText;
					if (Global.oldLanguageSelected == "Arabic")
					{
						popupText = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
					}
					else
					{
						popupText = Localization.Get("questGiftboxPopupText1");
					}
					popupText = popupText.Replace("$", timeRemaining);
					this.giftBoxTimerText.text = popupText;
				}
				if (hour <= 0 && min <= 0 && sec <= 0)
				{
					Global.autoEnableQuestPopup = true;
					hour = (min = (sec = 0));
					timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
					if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
					{
						this.questTimerText.text = timeRemaining;
						string popupText;
						if (Global.oldLanguageSelected == "Arabic")
						{
							popupText = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
						}
						else
						{
							popupText = Localization.Get("questGiftboxPopupText1");
						}
						popupText = popupText.Replace("$", timeRemaining);
						this.giftBoxTimerText.text = popupText;
					}
					// The loading object is switched on as the old quest is wound up and the new
					// one prepared.
					this.loadingObject.SetActive(true);
					CustomQuestManager.isQuestEnded = true;
					CustomQuestManager.isQuestStarted = false;
					CustomQuestManager.isQuestCalloutShown = false;
					CustomQuestManager.startQuestTimer = string.Empty;
					int previousLocationIndex = Global.specificQuestLocationIndex;
					if (Global.specificQuestLocationIndex == CustomQuestManager.specificQuestLocation.Length - 1)
					{
						Global.specificQuestLocationIndex = 0;
					}
					for (int i = Global.specificQuestLocationIndex; i < CustomQuestManager.specificQuestLocation.Length; i++)
					{
						if (CustomQuestManager.specificQuestLocation[i] != -1 && previousLocationIndex != i)
						{
							Global.specificQuestLocationIndex = i;
							break;
						}
					}
					// Same payout rule as the single-pass method, amounts below 10 as gems and the
					// rest as coins, but here they are added to the static coins and gems fields
					// rather than to totals starting at zero.
					for (int j = 0; j < CustomQuestManager.currentRunningQuests.Length; j++)
					{
						if (CustomQuestManager.currentQuest[j].isUnlocked && !CustomQuestManager.currentQuest[j].isClaimed)
						{
							if (AchievementsState.currentQuestRewardAmount[j] < 10)
							{
								AchievementsState.gems += AchievementsState.currentQuestRewardAmount[j];
							}
							else
							{
								AchievementsState.coins += AchievementsState.currentQuestRewardAmount[j];
							}
							CustomQuestManager.currentQuest[j].isClaimed = true;
							CustomQuestManager.currentQuest[j].isUnlocked = false;
							this.questUI[j].claimButtonObject.SetActive(false);
							this.questUI[j].achievementProgressBar.fillAmount = 0f;
						}
					}
					if (this.giftBoxFillAmount.fillAmount == 1f && !Global.isGiftBoxClaimed)
					{
						if (!Global.isLowPayoutQuestBucket)
						{
							AchievementsState.coins += 500;
							AchievementsState.gems += 2;
						}
						else
						{
							AchievementsState.coins += 500;
							AchievementsState.gems++;
						}
						Global.isGiftBoxClaimed = true;
						this.giftBoxFillAmount.fillAmount = 0f;
						this.giftBoxOpenButton.SetActive(false);
						this.giftBoxProgressParent.SetActive(true);
						this.giftBoxAnimation.SetActive(false);
					}
					// Crediting, reporting and zeroing of those static totals happen only while
					// this screen is current.
					if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
					{
						GameManager.TC += AchievementsState.coins;
						GameManager.TG += AchievementsState.gems;
						Global.sourceType = "quest_giftbox";
						Global.gcSourced = AchievementsState.coins.ToString();
						Global.pcSourced = AchievementsState.gems.ToString();
						Global.gcSourcedDouble = AchievementsState.coins;
						Global.pcSourcedDouble = AchievementsState.gems;
						Global.monetizedGCCollection += AchievementsState.coins;
						Global.monetizedPCCollection += AchievementsState.gems;
						Global.sourceName = "quest_giftbox";
						Global.offerID = "null";
						Global.pitchResult = "null";
						Global.pitchID = "null";
						AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
						if (AchievementsState.coins > 0 || AchievementsState.gems > 0)
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), string.Concat(new string[]
							{
								Localization.Get("questClaimed"),
								"\n",
								Localization.Get("youEarned"),
								" ",
								AchievementsState.coins.ToString(),
								" ",
								Localization.Get("coins"),
								", ",
								AchievementsState.gems.ToString(),
								" ",
								Localization.Get("gems")
							}));
						}
						AchievementsState.coins = (AchievementsState.gems = 0);
					}
					this.questCompletedToolTip.SetActive(false);
					if (CitySelectionState.instance.questCallout != null)
					{
						CitySelectionState.instance.questCallout.SetActive(true);
					}
					Global.ResetQuestData();
					for (int k = 0; k < CustomQuestManager.currentRunningQuests.Length; k++)
					{
						PlayerPrefs.SetInt("currentQuestRewardAmount" + k, 0);
					}
					// Online, the new period starts at the current server time with tick back at
					// 0; offline, the start stays empty until something stores one.
					if (MenuSystem.CheckInternetConnection())
					{
						if (CustomQuestManager.isCheatEnabledForQuest)
						{
							AchievementsState.tick = 0;
							Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
							CustomQuestManager.startQuestTimer = AchievementsState.currentServerDateTimeForQuest.ToString();
							timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
						}
						else
						{
							AchievementsState.tick = 0;
							Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
							CustomQuestManager.startQuestTimer = AchievementsState.currentServerDateTimeForQuest.ToString();
							timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
						}
					}
					this.isQuestTimerRunning = false;
					if (AchievementsState.counterForAnalyticsEvent < 5)
					{
						Global.questLoadReason = "bootup_newday_refresh";
					}
					else
					{
						Global.questLoadReason = "runtime_refresh";
					}
					AchievementsState.counterForAnalyticsEvent = 0;
					CustomQuestManager.instance.InitQuest();
					// The event is sent two seconds of scaled time after InitQuest returns, and
					// only if quests are still active for the player then.
					yield return new WaitForSeconds(2f);
					if (Global.shouldActivateQuestForPlayer)
					{
						AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_new_loaded);
					}
					// Leaves the loop after one expiry. isQuestTimerRunning is already false at
					// this point, so the timer is shown as stopped for the next quest.
					break;
				}
			}
			else if (!MenuSystem.CheckInternetConnection())
			{
				this.noInternetObject.SetActive(true);
			}
			// Passes that do not expire end with a one-second scaled wait, matching the clock's
			// step.
			yield return new WaitForSeconds(1f);
		}
		yield break;
	}

	/// <summary>
	/// Opens the gift box help popup with a tap sound; OnBack closes it only when no level-up
	/// screen, notification, text popup or gift box is open first.
	/// </summary>
	public void OpenGiftboxHelpPopup()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		this.giftBoxHelpPopup.SetActive(true);
	}

	/// <summary>
	/// Also reached through OnBack, so the tap sound plays on both the button and the back key.
	/// </summary>
	public void CloseGiftboxHelpPopup()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		this.giftBoxHelpPopup.SetActive(false);
	}

	/// <summary>
	/// Reward amount per running quest slot, read at expiry: values below 10 pay gems and values of
	/// 10 or more pay coins. Saved copies live in PlayerPrefs under currentQuestRewardAmount plus
	/// the slot index, which every expiry resets to 0.
	/// </summary>
	public static int[] currentQuestRewardAmount = new int[3];

	/// <summary>
	/// Row prefab that Awake instantiates into each grid slot; uiPrefabForArabic takes its place
	/// when the language was Arabic at that time.
	/// </summary>
	public GameObject uiPrefab;

	public GameObject uiPrefabForArabic;

	/// <summary>
	/// Optional; hidden by OnEnter while the player is playing and shown again by OnBack when
	/// returning to gameplay.
	/// </summary>
	public GameObject FakeBG;

	/// <summary>
	/// Optional; hidden together with its parent on enter and shown again on exit.
	/// </summary>
	public GameObject CityMapScreen;

	/// <summary>
	/// Optional selection view, hidden by OnEnter when an in-game instance exists and shown by
	/// OnExit when none does; the play-button flag picks between this one and
	/// ChallengeLevelSelection.
	/// </summary>
	public GameObject NormalLevelselection;

	public GameObject ChallengeLevelSelection;

	public static int[] locationNoForSpecificQuest = new int[3];

	public static int[] targetNumberForQuest = new int[3];

	public Text questTimerText;

	public Text giftBoxProgressText;

	public Text questGemsRewardText;

	public Text giftBoxTimerText;

	public Text gemsTextForHelpPopup;

	public Text coinsTextForHelpPopup;

	/// <summary>
	/// One entry per achievement, indexed by achievement ID; Awake fills the entries only outside
	/// the agreement, splash and main-menu scenes.
	/// </summary>
	public AchievementUI[] achievementUI;

	/// <summary>
	/// Single element holding the current city's mission rows.
	/// </summary>
	public MissionsUI[] missionUI;

	/// <summary>
	/// Quest rows indexed by running-quest slot; expiry hides the claim button and empties the bar
	/// of each paid slot.
	/// </summary>
	public QuestUIItems[] questUI;

	public GameObject gameplay;

	public GameObject achievementScreen;

	public GameObject levelSelectionScreen;

	public GameObject challangelevelSelectionScreen;

	public GameObject giftBoxAnimation;

	public GameObject giftBoxProgressParent;

	public GameObject giftBoxTickmark;

	public GameObject giftBoxOpenButton;

	public GameObject noInternetObject;

	public GameObject notEligibleObject;

	public GameObject questCompletedToolTip;

	public GameObject loadingObject;

	public GameObject comingSoonObject;

	public GameObject giftBoxHelpPopup;

	public GameObject errorPopup;

	public GameObject[] categories;

	public GameObject[] enableButtons;

	public GameObject[] disableButtons;

	/// <summary>
	/// Indicator roles by index: 0 achievements, 1 and 2 missions, 3 the summary on city selection
	/// (3 onward in other scenes), 9 quests. Each indicator's last child holds the exclamation mark
	/// text.
	/// </summary>
	public GameObject[] claimIndicators;

	/// <summary>
	/// Grids whose localPosition and sizeDelta the layout passes rewrite; their children are the
	/// row slots.
	/// </summary>
	public RectTransform achievementGrid;

	public RectTransform missionGrid;

	public RectTransform dailyQuestGrid;

	/// <summary>
	/// Both flags are cleared on every exit.
	/// </summary>
	public static bool fromCitySelectionState;

	public static bool fromMapScreen;

	/// <summary>
	/// Per-refresh counters, each reset by UpdateUI and raised by at most one per painter call;
	/// buttonIndicator holds the sum shown on the summary indicators.
	/// </summary>
	private int achievementClaimIndicator;

	private int missionClaimIndicator;

	private int buttonIndicator;

	private int questClaimIndicator;

	private int questCompletedNumber;

	/// <summary>
	/// Return target taken from backID on enter; it decides pausing on enter and resuming on back
	/// or close.
	/// </summary>
	private StateID backStateID;

	/// <summary>
	/// Grid positions recorded in Awake, used as the origin by ResetScrollPosition and by the
	/// layout passes.
	/// </summary>
	private Vector2 achievementGridPos;

	private Vector2 missionGridPos;

	public static bool isQuestOpenedOnce;

	public static bool isAutoPopupShown;

	/// <summary>
	/// Gift box progress image; a fill of exactly 1 at quest expiry counts as a full box and pays
	/// the box bonus.
	/// </summary>
	public Image giftBoxFillAmount;

	public GameObject missionHideObject;

	/// <summary>
	/// True from the start of StartQuestTimer until its expiry step; SetCurrentServerTimeForQuest
	/// checks it before starting the timer.
	/// </summary>
	public bool isQuestTimerRunning;

	private bool sendEventNewQuestLoadAtTimeScaleZero;

	private string locationName;

	private string targetNumber;

	public static int coinsForQuest;

	public static int gemsForQuest;

	/// <summary>
	/// Running reward totals for StartQuestTimer's expiry step; they return to 0 only after
	/// crediting while this screen is current.
	/// </summary>
	private static int gems = 0;

	private static int coins = 0;

	private int specialQuestInt;

	private bool setQuestIndicator;

	private static bool isQuestClearedFired;

	private int gemsRewardValue;

	/// <summary>
	/// Timer passes since the last expiry, capped at 5; at expiry, a value below 5 selects
	/// bootup_newday_refresh as the load reason.
	/// </summary>
	private static int counterForAnalyticsEvent = 0;

	private float unscaleTime;

	private bool isRunningForTimer;

	/// <summary>
	/// Server time moved forward one second per clock step; the quest's elapsed time is measured
	/// against it.
	/// </summary>
	public static DateTime currentServerDateTimeForQuest;

	/// <summary>
	/// Clock steps since the last reset; set to 0 when an online expiry starts a new period.
	/// </summary>
	public static int tick = 0;

	private int preTick = -1;

	/// <summary>
	/// One-shot gate: SetCurrentServerTimeForQuest waits until it is true and then sets it back to
	/// false.
	/// </summary>
	public static bool waitForInitialization = false;

	/// <summary>
	/// Read and cleared by OnExit, which uses it to finish the first quest onboarding step.
	/// </summary>
	public static bool comefromLevelSelection = false;
}
