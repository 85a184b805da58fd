/*
 * Runs a time-limited offer of an auto-cooker (an auto-oven for BBQ) for each restaurant city, and
 * handles buying the Tapas one with gems. Each CheckFor method reloads the offer's saved start
 * date from PlayerPrefs and counts the city's completed levels in Global.starsAchievedPerLevel.
 * Once a threshold is reached for the first time, it stamps the start time, saves it and opens
 * that city's unlock info popup. While the offer is unlocked and not bought, a polling coroutine
 * writes the time left in the 72-hour window to two labels. When the window runs out, the
 * coroutine clears the unlock flag and refreshes the appliance UI. State is shared through static
 * Global flags and this instance's start and end date fields.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Buys the Tapas auto-cooker for gems. It either bails out to a store prompt or charges,
	/// enables the cooker, grants XP and refreshes the upgrade UI.
	/// </summary>
	public void UnlockAutoCookerForTapas()
	{
		// Fixed price and XP grant for this purchase. The same gemCost feeds the treasury
		// deduction, the analytics fields and the gems-spent total, so changing it keeps all three
		// consistent.
		int gemCost = 40;
		int xpReward = 600;
		// A player with fewer gems than the cost, for example 39 against 40, is charged nothing.
		// The not-enough-gems popup is shown and the store is pointed at page 1 with a
		// call-to-action source tag.
		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerTapas_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		// Deduct first, then refresh the treasury display so the HUD shows the new balance before
		// any sounds or effects play.
		GameManager.TG -= gemCost;
		MainMenuState.instance.UpdateTreasury();
		// These Global fields are read by the currency_sunk analytics event, so they must all be
		// assigned before SendAnalyticsEvent is called below.
		Global.sinkType = "equipment_upgrade";
		Global.pcSunk = gemCost.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = gemCost;
		Global.upgradeName = "L14_EquipmentUpgrade_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		// Purchased stops CheckTimer-style polling for Tapas, whose loop runs only while the offer
		// is not purchased. Enabled also makes CheckForAutoCookerUnlockedTapas skip its level
		// count from now on.
		Global.isAutoCookerPurchasedForTapas = true;
		Global.isAutoCookerEnabledForTapas = true;
		// Hide the countdown and the gem price on the Tapas panel, because the offer is no longer
		// time-limited once bought.
		autoCookerTapas.timerObjectTapas.SetActive(false);
		autoCookerTapas.autoCookerGemCostTapas.SetActive(false);
		SetUIForAutoCooker(Global.isAutoCookerEnabledForTapas);
		// Only an active panel is reordered. SetAsFirstSibling moves it to index 0 under its
		// parent, which in Unity UI draws it behind its siblings.
		if (autoCookerTapas.autoCookerPanelTapas.activeSelf)
		{
			autoCookerTapas.autoCookerPanelTapas.transform.SetAsFirstSibling();
		}
		// The spend total is updated before CheckAchievement so that a gem-spending achievement
		// can count this purchase.
		Global.totalGemsSpent += gemCost;
		CheckAchievement();
		// XP is added to both the lifetime total and the current PX before
		// CalculatePlayerExperience runs. That calculation is what can set Global.isPlayerLevelUp,
		// which is tested at the end of this method.
		Global.totalXPEarned += xpReward;
		PlayerExperience.PX += xpReward;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		// If the purchase came from the unlock info popup, the XP burst starts from the popup's XP
		// anchor and the popup closes after half a second. Otherwise the burst starts from the
		// panel's XP anchor. Both bursts spawn 20 pickups flying to the HUD XP target.
		if (autoCookerTapas.autoCookerUnlockInfoPopupTapas.activeSelf)
		{
			autoCookerTapas.timerObjectUnlockInfoPopupTapas.SetActive(false);
			// Setting this flag before the delayed close makes CloseButtonSoundPlayOnce skip the
			// tap sound, so only the purchase sound is heard.
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke calls by name, so renaming DisableAutoCookerUnlockInfoPopupTapas would
			// silently break this delayed close.
			Invoke("DisableAutoCookerUnlockInfoPopupTapas", 0.5f);
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTapas.autoCookerUnlockInfoPopupXPObjTapas.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTapas.autoCookerXPObjTapas.position, xpHUDTargetPos.position);
		}
		// Refresh the upgrade list only after all the flags above are set, so it reflects the
		// purchased state.
		UpdateUpgradeItems();
		// The level-up screen runs as a coroutine on the main menu instance, using the flag set by
		// CalculatePlayerExperience.
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	/// <summary>
	/// Each SaveDate variant writes one city's offer start time under its own PlayerPrefs key,
	/// using DateTime.ToString(). That default format uses the current culture and carries whole
	/// seconds, with no milliseconds. The key strings must match the matching LoadDate variant
	/// exactly.
	/// </summary>
	private void SaveDate()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimer", startDateAutoCookerAvailableForPasta.ToString());
	}

	private void SaveDateTexMex()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerTexMex", startDateAutoCookerAvailableForTexMex.ToString());
	}

	private void SaveDateAsian()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerAsian", startDateAutoCookerAvailableForAsian.ToString());
	}

	private void SaveDateBBQ()
	{
		// The BBQ key and field say oven rather than cooker. The pairing with LoadDateBBQ still
		// depends on this exact string.
		PlayerPrefs.SetString("startDateAutoOvenTimerBBQ", startDateAutoOvenAvailableForBBQ.ToString());
	}

	private void SaveDateBreakFast()
	{
		PlayerPrefs.SetString("startDateAutoCookerBreakFast", startDateAutoCookerAvailableForBreakFast.ToString());
	}

	private void SaveDateIceCream()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForIceCream", startDateAutoCookerAvailableForIceCream.ToString());
	}

	private void SaveDateBubbleTea()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForBubbleTea", startDateAutoCookerAvailableForBubbleTea.ToString());
	}

	private void SaveDateAlpine()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForAlpine", startDateAutoCookerAvailableForAlpine.ToString());
	}

	private void SaveDateTapas()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForTapas", startDateAutoCookerAvailableForTapas.ToString());
	}

	/// <summary>
	/// Each LoadDate variant reads back the string saved by its SaveDate pair. An empty or missing
	/// key leaves the field unchanged. Convert.ToDateTime parses with the current culture, like the
	/// ToString that wrote it, so the round trip relies on the same culture at save and load time.
	/// </summary>
	private void LoadDate()
	{
		// Passing string.Empty as the default lets one IsNullOrEmpty check cover both a missing
		// key and an empty stored value.
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerTimer", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForPasta = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateTexMex()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerTimerTexMex", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForTexMex = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateAsian()
	{
		print("LoadDateAsian");
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerTimerAsian", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForAsian = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateBBQ()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoOvenTimerBBQ", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoOvenAvailableForBBQ = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateBreakFast()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerBreakFast", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForBreakFast = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateIceCream()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForIceCream", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForIceCream = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateBubbleTea()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForBubbleTea", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForBubbleTea = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateAlpine()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForAlpine", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForAlpine = Convert.ToDateTime(savedDate);
		}
	}

	private void LoadDateTapas()
	{
		string savedDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForTapas", string.Empty);
		if (!string.IsNullOrEmpty(savedDate))
		{
			startDateAutoCookerAvailableForTapas = Convert.ToDateTime(savedDate);
		}
	}

	/// <summary>
	/// Pasta offer check. It loads the start date, may unlock the offer from level progress, and
	/// then starts the countdown coroutine. Every call starts a new CheckTimer coroutine while the
	/// offer is unlocked and unpurchased.
	/// </summary>
	public void CheckForAutoCookerUnlocked()
	{
		// The load must come before the endDate calculation at the bottom, or the countdown would
		// be computed from the default DateTime.
		LoadDate();
		// The level count runs only while the offer has neither expired nor been bought. After
		// either, the unlock flag is never set again from here.
		if (!Global.isAutoCookerPurchasedTimerEnd && !Global.isAutoCookerPurchased)
		{
			// The city's first level index is the city number times that city's level count. For
			// city 0 this is always 0, so the scan covers indices 0 through totalLevelsPerCity[0]
			// minus 1.
			int startIndex = 0 * Global.totalLevelsPerCity[0];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			// Counts levels with 1 to 3 stars and stops at the first 0-star level. Other star
			// values are passed over without counting. For stars 3,2,0,1 the count is 2, because
			// the scan stops at the third level.
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[0]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				// Breaking at the first unplayed level means only an unbroken run of completed
				// levels from the start of the city counts toward the threshold.
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			// Both branches assign, so the initial value is never used. Normal play needs 17
			// completed levels, and with the cheat flag only 5.
			int requiredLevels = 5;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 5;
			}
			else
			{
				requiredLevels = 17;
			}
			// For example, 17 completed levels meet the normal threshold. 16 leave everything
			// unchanged, and the countdown below starts only if the offer was already unlocked.
			if (completedLevels >= requiredLevels)
			{
				// The start time is stamped, saved and announced only on the first unlock. Later
				// calls keep the saved start, so the 72-hour window is not reset.
				if (!Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased)
				{
					startDateAutoCookerAvailableForPasta = DateTime.Now;
					SaveDate();
					autoCookerUnlockInfoPopup.SetActive(true);
				}
				Global.isAutoCookerUnlockedForPasta = true;
			}
		}
		// The window ends 72 hours after the saved start. For a start of noon on day one, endDate
		// is noon on day four.
		if (Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased)
		{
			double hours = 72.0;
			endDate = startDateAutoCookerAvailableForPasta.AddHours(hours);
			StartCoroutine(CheckTimer());
		}
	}

	/// <summary>
	/// TexMex offer check, the same flow as the pasta one. It scans city 2, needs 21 completed
	/// levels (2 with the cheat flag), and stores its state in the Global flags named Maxicon.
	/// </summary>
	public void CheckForAutoCookerUnlockedTexMex()
	{
		LoadDateTexMex();
		if (!Global.isAutoCookerPurchasedTimerEndTexMex && !Global.isAutoCookerPurchasedForMaxicon)
		{
			// The first index is 2 times city 2's level count. If each city had 30 levels, the
			// scan would cover indices 60 to 89.
			int startIndex = 2 * Global.totalLevelsPerCity[2];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[2]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 2;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 2;
			}
			else
			{
				requiredLevels = 21;
			}
			if (completedLevels >= requiredLevels)
			{
				// Unlike the pasta check, this one does not also test the purchased flag, but the
				// enclosing condition has already excluded a purchased cooker.
				if (!Global.isAutoCookerUnlockedForMaxicon)
				{
					startDateAutoCookerAvailableForTexMex = DateTime.Now;
					SaveDateTexMex();
					autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.SetActive(true);
				}
				Global.isAutoCookerUnlockedForMaxicon = true;
			}
		}
		if (Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon)
		{
			double hours = 72.0;
			endDateTexMex = startDateAutoCookerAvailableForTexMex.AddHours(hours);
			StartCoroutine(CheckTimerTexMex());
		}
	}

	/// <summary>
	/// Asian offer check. It scans city 5 from index 5 times that city's level count and needs 31
	/// completed levels (2 with the cheat flag).
	/// </summary>
	public void CheckForAutoCookerUnlockedAsian()
	{
		LoadDateAsian();
		if (!Global.isAutoCookerPurchasedTimerEndAsian && !Global.isAutoCookerPurchasedForAsian)
		{
			int startIndex = 5 * Global.totalLevelsPerCity[5];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[5]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 2;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 2;
			}
			else
			{
				requiredLevels = 31;
			}
			if (completedLevels >= requiredLevels)
			{
				if (!Global.isAutoCookerUnlockedForAsian)
				{
					startDateAutoCookerAvailableForAsian = DateTime.Now;
					SaveDateAsian();
					autoCookerAsian.autoCookerUnlockInfoPopupAsian.SetActive(true);
				}
				Global.isAutoCookerUnlockedForAsian = true;
			}
		}
		if (Global.isAutoCookerUnlockedForAsian && !Global.isAutoCookerPurchasedForAsian)
		{
			double hours = 72.0;
			endDateAsian = startDateAutoCookerAvailableForAsian.AddHours(hours);
			StartCoroutine(CheckTimerAsian());
		}
	}

	/// <summary>
	/// BBQ auto-oven offer check. It scans city 6 and needs 29 completed levels (2 with the cheat
	/// flag), using the oven-named flags and fields.
	/// </summary>
	public void CheckForAutoOvenUnlockedBBQ()
	{
		LoadDateBBQ();
		if (!Global.isAutoOvenPurchasedTimerEndBBQ && !Global.isAutoOvenPurchasedForBBQ)
		{
			int startIndex = 6 * Global.totalLevelsPerCity[6];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[6]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 2;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 2;
			}
			else
			{
				requiredLevels = 29;
			}
			if (completedLevels >= requiredLevels)
			{
				if (!Global.isAutoOvenUnlockedForBBQ)
				{
					startDateAutoOvenAvailableForBBQ = DateTime.Now;
					SaveDateBBQ();
					autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.SetActive(true);
				}
				Global.isAutoOvenUnlockedForBBQ = true;
			}
		}
		if (Global.isAutoOvenUnlockedForBBQ && !Global.isAutoOvenPurchasedForBBQ)
		{
			double hours = 72.0;
			endDateBBQ = startDateAutoOvenAvailableForBBQ.AddHours(hours);
			StartCoroutine(CheckTimerBBQ());
		}
	}

	/// <summary>
	/// Breakfast offer check. It scans city 7 and needs 27 completed levels whether or not the
	/// cheat flag is set.
	/// </summary>
	public void CheckForAutoCookerUnlockedBreakFast()
	{
		LoadDateBreakFast();
		if (!Global.isAutoCookerPurchasedTimerEndBreakFast && !Global.isAutoCookerPurchasedForBreakFast)
		{
			int startIndex = 7 * Global.totalLevelsPerCity[7];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[7]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 27;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 27;
			}
			else
			{
				requiredLevels = 27;
			}
			if (completedLevels >= requiredLevels)
			{
				if (!Global.isAutoCookerUnlockedForBreakFast)
				{
					startDateAutoCookerAvailableForBreakFast = DateTime.Now;
					SaveDateBreakFast();
					autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.SetActive(true);
				}
				Global.isAutoCookerUnlockedForBreakFast = true;
			}
		}
		// Unlike the first four cities, the countdown starts only when the menu system's current
		// state is UpgradeMenuState. A call from any other state unlocks the offer but runs no
		// timer.
		if (Global.isAutoCookerUnlockedForBreakFast && !Global.isAutoCookerPurchasedForBreakFast && MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
		{
			double hours = 72.0;
			endDateBreakFast = startDateAutoCookerAvailableForBreakFast.AddHours(hours);
			StartCoroutine(CheckTimerBreakFast());
		}
	}

	/// <summary>
	/// Ice cream offer check. It scans city 9, needs 28 completed levels, and starts the countdown
	/// only in UpgradeMenuState.
	/// </summary>
	public void CheckForAutoCookerUnlockedIceCream()
	{
		LoadDateIceCream();
		// Only the expired flag gates the scan here. A purchased cooker still gets its levels
		// counted, but the one-time stamp is guarded by the unlock flag and the countdown by the
		// purchased flag.
		if (!Global.isAutoCookerPurchasedTimerEndIceCream)
		{
			int startIndex = 9 * Global.totalLevelsPerCity[9];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[9]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 28;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 28;
			}
			else
			{
				requiredLevels = 28;
			}
			if (completedLevels >= requiredLevels)
			{
				if (!Global.isAutoCookerUnlockedForIceCream)
				{
					startDateAutoCookerAvailableForIceCream = DateTime.Now;
					SaveDateIceCream();
					autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.SetActive(true);
				}
				Global.isAutoCookerUnlockedForIceCream = true;
			}
		}
		if (Global.isAutoCookerUnlockedForIceCream && !Global.isAutoCookerPurchasedForIceCream && MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
		{
			double hours = 72.0;
			endDateIceCream = startDateAutoCookerAvailableForIceCream.AddHours(hours);
			StartCoroutine(CheckTimerIceCream());
		}
	}

	/// <summary>
	/// Bubble tea offer check. It scans city 10, needs 28 completed levels, and starts the
	/// countdown only in UpgradeMenuState.
	/// </summary>
	public void CheckForAutoCookerUnlockedBubbleTea()
	{
		LoadDateBubbleTea();
		// Here the scan is gated by the enabled flag rather than by the expired or purchased
		// flags.
		if (!Global.isAutoCookerEnabledForBubbleTea)
		{
			int startIndex = 10 * Global.totalLevelsPerCity[10];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[10]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 28;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 28;
			}
			else
			{
				requiredLevels = 28;
			}
			if (completedLevels >= requiredLevels)
			{
				if (!Global.isAutoCookerUnlockedForBubbleTea)
				{
					startDateAutoCookerAvailableForBubbleTea = DateTime.Now;
					SaveDateBubbleTea();
					autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.SetActive(true);
				}
				Global.isAutoCookerUnlockedForBubbleTea = true;
			}
		}
		if (Global.isAutoCookerUnlockedForBubbleTea && !Global.isAutoCookerPurchasedForBubbleTea && MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
		{
			double hours = 72.0;
			endDateBubbleTea = startDateAutoCookerAvailableForBubbleTea.AddHours(hours);
			StartCoroutine(CheckTimerBubbleTea());
		}
	}

	/// <summary>
	/// Alpine offer check. It scans city 12, needs 28 completed levels, and starts the countdown
	/// only in UpgradeMenuState.
	/// </summary>
	public void CheckForAutoCookerUnlockedAlpine()
	{
		LoadDateAlpine();
		if (!Global.isAutoCookerEnabledForAlpine)
		{
			int startIndex = 12 * Global.totalLevelsPerCity[12];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[12]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			int requiredLevels = 28;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 28;
			}
			else
			{
				requiredLevels = 28;
			}
			if (completedLevels >= requiredLevels)
			{
				if (!Global.isAutoCookerUnlockedForAlpine)
				{
					startDateAutoCookerAvailableForAlpine = DateTime.Now;
					SaveDateAlpine();
					autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.SetActive(true);
				}
				Global.isAutoCookerUnlockedForAlpine = true;
			}
		}
		if (Global.isAutoCookerUnlockedForAlpine && !Global.isAutoCookerPurchasedForAlpine && MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
		{
			double hours = 72.0;
			endDateAlpine = startDateAutoCookerAvailableForAlpine.AddHours(hours);
			StartCoroutine(CheckTimerAlpine());
		}
	}

	/// <summary>
	/// Tapas offer check. It scans city 13 and is gated by the enabled flag that
	/// UnlockAutoCookerForTapas sets, so a bought cooker skips the scan.
	/// </summary>
	public void CheckForAutoCookerUnlockedTapas()
	{
		LoadDateTapas();
		if (!Global.isAutoCookerEnabledForTapas)
		{
			int startIndex = 13 * Global.totalLevelsPerCity[13];
			int completedLevels = 0;
			bool hasUnplayedLevel = false;
			for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[13]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					completedLevels++;
					break;
				case 0:
					hasUnplayedLevel = true;
					break;
				}
				if (hasUnplayedLevel)
				{
					break;
				}
			}
			// Normal play needs 29 completed levels. With the cheat flag it needs 28, so a player
			// at exactly 28 unlocks only when the cheat flag is set.
			int requiredLevels = 29;
			if (Global.isCheatEnabled)
			{
				requiredLevels = 28;
			}
			else
			{
				requiredLevels = 29;
			}
			if (completedLevels >= requiredLevels)
			{
				// This check also tests the purchased flag, so a cooker bought before the unlock
				// was recorded never stamps a start date or shows the popup.
				if (!Global.isAutoCookerUnlockedForTapas && !Global.isAutoCookerPurchasedForTapas)
				{
					startDateAutoCookerAvailableForTapas = DateTime.Now;
					SaveDateTapas();
					autoCookerTapas.autoCookerUnlockInfoPopupTapas.gameObject.SetActive(true);
				}
				Global.isAutoCookerUnlockedForTapas = true;
			}
		}
		if (Global.isAutoCookerUnlockedForTapas && !Global.isAutoCookerPurchasedForTapas && MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
		{
			double hours = 72.0;
			endDateTapas = startDateAutoCookerAvailableForTapas.AddHours(hours);
			StartCoroutine(CheckTimerTapas());
		}
	}

	/// <summary>
	/// Plays the tap sound unless a purchase has already set the flag. Nothing here clears the
	/// flag, so after a Tapas purchase every popup closed through this method stays silent until
	/// the flag is reset elsewhere.
	/// </summary>
	private void CloseButtonSoundPlayOnce()
	{
		if (!isOnceAutocookerCloseSoundPlayed)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
	}

	/// <summary>
	/// Pasta countdown coroutine. It runs until the offer is bought or expires, and rebuilds the
	/// label text every 0.2 seconds from endDate and the current clock.
	/// </summary>
	public IEnumerator CheckTimer()
	{
		while (Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased)
		{
			// The wait comes first, so the labels keep their old text for the first 0.2 seconds
			// after the coroutine starts.
			yield return new WaitForSeconds(0.2f);
			// TimeSpan parts all share the sign of the whole span. Before the end they are all
			// zero or positive, and after it all zero or negative.
			TimeSpan remaingTime = endDate - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			// Seconds are left out of the text, so the label shows whole minutes. With 1 day, 5
			// hours, 7 minutes and 40 seconds left it reads 1d:5h:7m.
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerTimerLable.text = text;
			autoCookerUnlockInfoPopupTimerLable.text = text;
			// Every part is zero or less only at or after endDate, because the parts share one
			// sign. With 30 seconds left, sec is 30 and the check fails.
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0)
			{
				// Clearing the unlock flag makes the while condition false, so the loop ends after
				// this pass. The expired flag stops CheckForAutoCookerUnlocked from unlocking the
				// offer again.
				Global.isAutoCookerUnlockedForPasta = false;
				Global.isAutoCookerPurchasedTimerEnd = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForPasta);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// Each Disable method closes one city's unlock info popup and goes through
	/// CloseButtonSoundPlayOnce, so the tap sound respects the purchase flag.
	/// </summary>
	public void DisableAutoCookerUnlockInfoPopup()
	{
		CloseButtonSoundPlayOnce();
		autoCookerUnlockInfoPopup.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupTexMex()
	{
		CloseButtonSoundPlayOnce();
		autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupAsian()
	{
		CloseButtonSoundPlayOnce();
		autoCookerAsian.autoCookerUnlockInfoPopupAsian.SetActive(false);
	}

	public void DisableAutoOvenUnlockInfoPopupBBQ()
	{
		CloseButtonSoundPlayOnce();
		autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupBreakFast()
	{
		CloseButtonSoundPlayOnce();
		autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupIceCream()
	{
		CloseButtonSoundPlayOnce();
		autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupBubbleTea()
	{
		CloseButtonSoundPlayOnce();
		autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupAlpine()
	{
		CloseButtonSoundPlayOnce();
		autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupTapas()
	{
		CloseButtonSoundPlayOnce();
		autoCookerTapas.autoCookerUnlockInfoPopupTapas.SetActive(false);
	}

	/// <summary>
	/// TexMex countdown, the same as the pasta one but driven by endDateTexMex and the Maxicon
	/// flags. It writes to the TexMex panel and popup labels.
	/// </summary>
	public IEnumerator CheckTimerTexMex()
	{
		while (Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateTexMex - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerTexMex.autoCookerTimerLableTexMex.text = text;
			autoCookerTexMex.autoCookerUnlockInfoPopupTimerLableTexMex.text = text;
			// The extra purchased test repeats the loop condition, so the expiry branch is skipped
			// if the cooker is bought between polls.
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForMaxicon)
			{
				Global.isAutoCookerUnlockedForMaxicon = false;
				Global.isAutoCookerPurchasedTimerEndTexMex = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForMaxicon);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// Asian countdown, the same as TexMex but using endDateAsian and the Asian flags and labels.
	/// </summary>
	private IEnumerator CheckTimerAsian()
	{
		while (Global.isAutoCookerUnlockedForAsian && !Global.isAutoCookerPurchasedForAsian)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateAsian - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerAsian.autoCookerTimerLableAsian.text = text;
			autoCookerAsian.autoCookerUnlockInfoPopupTimerLableAsian.text = text;
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForAsian)
			{
				Global.isAutoCookerUnlockedForAsian = false;
				Global.isAutoCookerPurchasedTimerEndAsian = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForAsian);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// BBQ auto-oven countdown, the same pattern using endDateBBQ and the oven-named flags and
	/// labels.
	/// </summary>
	private IEnumerator CheckTimerBBQ()
	{
		while (Global.isAutoOvenUnlockedForBBQ && !Global.isAutoOvenPurchasedForBBQ)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateBBQ - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoOvenBBQ.autoOvenTimerLableBBQ.text = text;
			autoOvenBBQ.autoOvenUnlockInfoPopupTimerLableBBQ.text = text;
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoOvenPurchasedForBBQ)
			{
				Global.isAutoOvenUnlockedForBBQ = false;
				Global.isAutoOvenPurchasedTimerEndBBQ = true;
				SetUIForAutoCooker(Global.isAutoOvenUnlockedForBBQ);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// Breakfast countdown, the same pattern using endDateBreakFast. It is started only when the
	/// check ran in UpgradeMenuState.
	/// </summary>
	private IEnumerator CheckTimerBreakFast()
	{
		while (Global.isAutoCookerUnlockedForBreakFast && !Global.isAutoCookerPurchasedForBreakFast)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateBreakFast - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerBreakFast.autoCookerTimerLableBreakFast.text = text;
			autoCookerBreakFast.autoCookerUnlockInfoPopupTimerLableBreakFast.text = text;
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForBreakFast)
			{
				Global.isAutoCookerUnlockedForBreakFast = false;
				Global.isAutoCookerPurchasedTimerEndBreakFast = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForBreakFast);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// Ice cream countdown, the same pattern using endDateIceCream and the ice cream labels.
	/// </summary>
	private IEnumerator CheckTimerIceCream()
	{
		while (Global.isAutoCookerUnlockedForIceCream && !Global.isAutoCookerPurchasedForIceCream)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateIceCream - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerIceCream.autoCookerTimerLableIceCream.text = text;
			autoCookerIceCream.autoCookerUnlockInfoPopupTimerLableIceCream.text = text;
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForIceCream)
			{
				Global.isAutoCookerUnlockedForIceCream = false;
				Global.isAutoCookerPurchasedTimerEndIceCream = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForIceCream);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// Bubble tea countdown. On expiry it sets the purchased flag rather than an expired flag, and
	/// either flag change ends the loop.
	/// </summary>
	private IEnumerator CheckTimerBubbleTea()
	{
		while (Global.isAutoCookerUnlockedForBubbleTea && !Global.isAutoCookerPurchasedForBubbleTea)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateBubbleTea - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerBubbleTea.autoCookerTimerLableBubbleTea.text = text;
			autoCookerBubbleTea.autoCookerUnlockInfoPopupTimerLableBubbleTea.text = text;
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForBubbleTea)
			{
				Global.isAutoCookerUnlockedForBubbleTea = false;
				Global.isAutoCookerPurchasedForBubbleTea = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForBubbleTea);
				UpdateApplianceUI();
			}
		}
	}

	/// <summary>
	/// Alpine countdown, the same as bubble tea. On expiry it clears the unlock flag and sets the
	/// purchased flag for Alpine.
	/// </summary>
	private IEnumerator CheckTimerAlpine()
	{
		while (Global.isAutoCookerUnlockedForAlpine && !Global.isAutoCookerPurchasedForAlpine)
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateAlpine - DateTime.Now;
			int day = remaingTime.Days;
			int hour = remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;
			string text = string.Concat(day, "d:", hour, "h:", min, "m");
			autoCookerAlpine.autoCookerTimerLableAlpine.text = text;
			autoCookerAlpine.autoCookerUnlockInfoPopupTimerLableAlpine.text = text;
			if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForAlpine)
			{
				Global.isAutoCookerUnlockedForAlpine = false;
				Global.isAutoCookerPurchasedForAlpine = true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForAlpine);
				UpdateApplianceUI();
			}
		}
	}
}
