/*
 * Copies the game's live progress, read from static fields on Global, PitchSystem, UpgradeManager,
 * MissionSystemManager, CustomAchievementsManager and a few other classes, into the AllGameData
 * snapshot, then passes gameKey to SaveGameStateToCloud as the last step. OnClickSaveDataButton
 * first leaves early if there is no connection (unless the iCloud-load-failure flag is set) or if
 * the migration-done flag is not yet set, and it makes sure the snapshot exists and is sized
 * through DefineSize. Scalar flags are assigned one to one. Per-city data goes into city[i] for
 * every index up to and including Global.totalCitiesImplemented, and city 0 reads its upgrade
 * levels from different UpgradeManager tables than cities 1 to 13. Some per-city arrays are only
 * allocated on the pass that finds them null and are filled on a later call, and challenge arrays
 * are rebuilt to Global's lengths on every call.
 */
using UnityEngine;
using System;

public partial class GoogleCloudSave : MonoBehaviour {
	public void OnClickSaveDataButton()
	{
		// The save is refused only when both conditions hold: no connection and no earlier iCloud
		// load failure. When GooglePlayServices.isiCloudLoadingFail is true, the save continues
		// even with no connection. On refusal the status text is set before the method returns, so
		// the UI can show the message.
		if(!MenuSystem.CheckInternetConnection() && !GooglePlayServices.isiCloudLoadingFail )
		{
			GooglePlayServices.cloudStatus = "Cloud Data Not Saved";
			return;
		}
		// Until the migration-done flag is set, the method returns without changing cloudStatus. A
		// click at that point does nothing visible, and none of the copying below happens.
		if(!Miveria.PBManager.IsMigrationDoneEventCalled)
			return;
		// Creates an empty snapshot only when none exists, so the assignments below have a target
		// even on a first run.
		if (gameData.allGameData == null) {
			gameData.allGameData = new AllGameData();
		}
		// DefineSize runs here when GameData reports that its data has not been initialised yet.
		// It is presumably what sizes the arrays that the loops below index into.
		if(!GameData.isAllGameDataInit)
			GameData.instance.DefineSize();
		// The first call that reaches this point always runs DefineSize once and then sets
		// isSaveDataCalled. If the static init flag above was also false, a first save calls
		// DefineSize twice in a row. Later calls on the same instance skip this block until
		// something clears the flag.
		if(!isSaveDataCalled)
		{
			GameData.instance.DefineSize();
			isSaveDataCalled = true;
		}
		// From here on, every write goes to the AllGameData held by the GameData component on this
		// same GameObject. Because it is a class instance, gameData.allGameData and that
		// component's allGameData are the same object after this line, whatever the null check
		// above assigned.
		gameData.allGameData = GetComponent<GameData>().allGameData;
		// Everything from here to the city loops copies single values one to one. Each save field
		// takes the current Global or manager value at the moment of the click, with no merging
		// against what the snapshot held before.
		gameData.allGameData.isGoogleplayLoggedinOnce = Global.isGoogleplayLoggedinOnce;
		gameData.allGameData.isTwitterFollowed = StoreMenuState.isTwitterFollowed;
		gameData.allGameData.twitterFollowedPopShown = StoreMenuState.twitterFollowedPopShown;
		gameData.allGameData.coins = GameManager.TC;
		gameData.allGameData.isAutoCookerEnabledForAsian = Global.isAutoCookerEnabledForAsian;
		gameData.allGameData.isAutoCookerUnlockedForAsian = Global.isAutoCookerUnlockedForAsian;
		gameData.allGameData.isAutoCookerPurchasedForAsian = Global.isAutoCookerPurchasedForAsian;
		gameData.allGameData.IsCityUnlockOnboardingDone = Global.IsCityUnlockOnBoardingDone;
		gameData.allGameData.gems = GameManager.TG;
		gameData.allGameData.playerExperience = PlayerExperience.PX;
		gameData.allGameData.playerExperienceTarget = PlayerExperience.Target;
		gameData.allGameData.playerLevel = PlayerExperience.PL;
		gameData.allGameData.isAutoCookerUnlockedForPasta = Global.isAutoCookerUnlockedForPasta;
		gameData.allGameData.isAutoCookerEnabledForPasta = Global.isAutoCookerEnabledForPasta;
		gameData.allGameData.isAutoCookerPurchased = Global.isAutoCookerPurchased;
		gameData.allGameData.isAutoCookerEnabledForMaxicon = Global.isAutoCookerEnabledForMaxicon;
		gameData.allGameData.isAutoCookerUnlockedForMaxicon = Global.isAutoCookerUnlockedForMaxicon;
		gameData.allGameData.isAutoCookerPurchasedForMaxicon = Global.isAutoCookerPurchasedForMaxicon;
		gameData.allGameData.isAutoOvenEnabledForBBQ = Global.isAutoOvenEnabledForBBQ;
		gameData.allGameData.isAutoOvenPurchasedForBBQ = Global.isAutoOvenPurchasedForBBQ;
		gameData.allGameData.isAutoOvenUnlockedForBBQ = Global.isAutoOvenUnlockedForBBQ;
		gameData.allGameData.canShowPitchingSystem = Global.canShowPitchingSystem;
		gameData.allGameData.isPitchingSystemVariableSet = Global.isPitchingSystemVariableSet;
		// The starter-pack state is read from PitchSystem rather than Global, so a change to how
		// PitchSystem stores these fields affects what gets saved here.
		gameData.allGameData.IsStarterPackTimerEnded = PitchSystem.IsStarterPackTimerEnded;
		gameData.allGameData.IsStarterPackTimerStarted = PitchSystem.IsStarterPackTimerStarted;
		gameData.allGameData.IsStarterPackShown = PitchSystem.IsStarterPackShown;
		gameData.allGameData.IsPurchasedHigherThanStarterPack = PitchSystem.IsPurchasedHigherThanStarterPack;
		gameData.allGameData.PurchasedIAP_ID = PitchSystem.PurchasedIAP_ID;
		gameData.allGameData.CityIDStr = PitchSystem.CityIDStr;
		gameData.allGameData.IsPurchasedStarterPack = PitchSystem.IsPurchasedStarterPack;
		gameData.allGameData.BreakfastDanishPastryUnlock = Global.BreakfastDanishPastryUnlock;
		gameData.allGameData.PancakeUnlocked = Global.PancakeUnlocked;
		gameData.allGameData.BaconUnlocked = Global.BaconUnlocked;
		gameData.allGameData.SausageUnlocked = Global.SausageUnlocked;
		gameData.allGameData.BakedBeanUnlocked = Global.BakedBeanUnlocked;
		gameData.allGameData.isAutoCookerEnabledForBreakfast = Global.isAutoCookerEnabledForBreakfast;
		gameData.allGameData.isAutoCookerPurchasedForBreakFast = Global.isAutoCookerPurchasedForBreakFast;
		gameData.allGameData.isAutoCookerUnlockedForBreakFast = Global.isAutoCookerUnlockedForBreakFast;
		gameData.allGameData.isAutoCookerEnabledForIceCream = Global.isAutoCookerEnabledForIceCream;
		gameData.allGameData.isAutoCookerPurchasedForIceCream = Global.isAutoCookerPurchasedForIceCream;
		gameData.allGameData.isAutoCookerUnlockedForIceCream = Global.isAutoCookerUnlockedForIceCream;
		gameData.allGameData.isAutoCookerEnabledForBubbleTea = Global.isAutoCookerEnabledForBubbleTea;
		gameData.allGameData.isAutoCookerPurchasedForBubbleTea = Global.isAutoCookerPurchasedForBubbleTea;
		gameData.allGameData.isAutoCookerUnlockedForBubbleTea = Global.isAutoCookerUnlockedForBubbleTea;
		gameData.allGameData.isAutoCookerEnabledForAlpine = Global.isAutoCookerEnabledForAlpine;
		gameData.allGameData.isAutoCookerPurchasedForAlpine = Global.isAutoCookerPurchasedForAlpine;
		gameData.allGameData.isAutoCookerUnlockedForAlpine = Global.isAutoCookerUnlockedForAlpine;
		gameData.allGameData.isAutoCookerEnabledForTapas = Global.isAutoCookerEnabledForTapas;
		gameData.allGameData.isAutoCookerPurchasedForTapas = Global.isAutoCookerPurchasedForTapas;
		gameData.allGameData.isAutoCookerUnlockedForTapas = Global.isAutoCookerUnlockedForTapas;
		gameData.allGameData.isBakerFirstOrderOnBoardingDone = Global.isBakerFirstOrderOnBoardingDone;
		gameData.allGameData.isBakerGlazeButterCakeOnBoardingDone = Global.isBakerGlazeButterCakeOnBoardingDone;
		gameData.allGameData.IsMeringueForGarnishingOnBoardingDone = Global.IsMeringueForGarnishingOnBoardingDone;
		gameData.allGameData.IsGlazeUnlockingOnBoardingDone = Global.IsGlazeUnlockingOnBoardingDone;
		gameData.allGameData.CupCakeUnlocked = Global.CupCakeUnlocked;
		gameData.allGameData.VanilaMilkShakeUnlock = Global.VanilaMilkShakeUnlock;
		gameData.allGameData.ChocolateMilkShakeUnlock = Global.ChocolateMilkShakeUnlock;
		gameData.allGameData.StrawberryUnlock = Global.StrawberryUnlock;
		gameData.allGameData.BlackberryUnlock = Global.BlackberryUnlock;
		gameData.allGameData.IceCreanUnlock = Global.IceCreanUnlock;
		gameData.allGameData.WaffleDomePlateUnlocked = Global.WaffleDomePlateUnlocked;
		gameData.allGameData.WaffleMapleSyrupUnlock = Global.WaffleMapleSyrupUnlock;
		gameData.allGameData.WaffleStrawberrySyrupUnlock = Global.WaffleStrawberrySyrupUnlock;
		gameData.allGameData.WaffleBlueBerrySyrupUnlock = Global.WaffleBlueBerrySyrupUnlock;
		gameData.allGameData.isLevel_1_OnboardingInWaffleStreetDone = Global.isLevel_1_OnboardingInWaffleStreetDone;
		gameData.allGameData.isLevel_5_OnboardingInWaffleStreetDone = Global.isLevel_5_OnboardingInWaffleStreetDone;
		gameData.allGameData.isLevel_15_OnboardingInWaffleStreetDone = Global.isLevel_15_OnboardingInWaffleStreetDone;
		gameData.allGameData.isLevel_25_OnboardingInWaffleStreetDone = Global.isLevel_25_OnboardingInWaffleStreetDone;
		gameData.allGameData.SpearmintSmoothieUnlock = Global.SpearmintSmoothieUnlock;
		// In this group some save fields take their values from Global members whose names differ
		// from their own, for example CakePopUnlocked from Global.CakePopUnlock and
		// FortuneCookiesUnlocked from Global.BubbleTeaFortuneCookiesUnlock. Renaming either side
		// means updating the pairing here by hand.
		gameData.allGameData.CakePopUnlocked = Global.CakePopUnlock;
		gameData.allGameData.FortuneCookiesUnlocked = Global.BubbleTeaFortuneCookiesUnlock;
		gameData.allGameData.blackForestCakeUnlocked = Global.AlpineBlackForestCakeUnlocked;
		gameData.allGameData.isTresLechesCakeUnlocked = Global.IsTapasTresLechesCakeUnlock;
		gameData.allGameData.ToffeePopcornUnlock = Global.ToffeePopcornUnlock;
		gameData.allGameData.CaramalIcecreamUnlock = Global.CaramalIcecreamUnlock;
		gameData.allGameData.WaferCigarUnlock = Global.WaferCigarUnlock;
		gameData.allGameData.RoseSmoothieUnlock = Global.RoseSmoothieUnlock;
		gameData.allGameData.MatchaIcecreamUnlock = Global.MatchaIcecreamUnlock;
		gameData.allGameData.ChocolateCandyUnlock = Global.ChocolateCandyUnlock;
		gameData.allGameData.CrystalizedFlowerUnlock = Global.CrystalizedFlowerUnlock;
		gameData.allGameData.ForestBerrySmoothieUnlock = Global.ForestBerrySmoothieUnlock;
		gameData.allGameData.IsLevel1_IceCreamStreetOnboardinDone = Global.IsLevel1_IceCreamStreetOnboardinDone;
		gameData.allGameData.IsIceCreamStreetFridgeOnboardingDone = Global.IsIceCreamStreetFridgeOnboardingDone;
		gameData.allGameData.Islevel_18_BubbleteaOnboardingDone = Global.Islevel_18_BubbleteaOnboardingDone;
		gameData.allGameData.Islevel_1_BubbleteaOnboardingDone = Global.Islevel_1_BubbleteaOnboardingDone;
		gameData.allGameData.BubbleteaunlockonboardingDone = Global.BubbleteaunlockonboardingDone;
		gameData.allGameData.Islevel_1_FishAndOnboardingDone = Global.Islevel_1_FishAndOnboardingDone;
		
		// The guard uses ">" rather than ">=", so the index equal to totalCitiesImplemented is
		// still written. With totalCitiesImplemented = 3, cities 0, 1, 2 and 3 are copied and the
		// loop stops at i = 4. Both allGameData.city and the three Global per-city arrays must be
		// at least that long.
		for(int i=0; i<Global.citiesUnlocked.Length; i++)
		{
			if(i>Global.totalCitiesImplemented)
				break;
			gameData.allGameData.city[i].isUnlocked = Global.citiesUnlocked[i];
			gameData.allGameData.city[i].allStarLevelsCountPerCity = Global.allStarLevelsCountPerCity[i];
			gameData.allGameData.city[i].lastLevelPopUpShowedPerCity = Global.lastLevelPopUpShowedPerCity[i];
		}
		// Writes in place into the existing starsInEachLevel array with no length check. That
		// array must be at least as long as Global.starsAchievedPerLevel, or an
		// IndexOutOfRangeException ends the save before SaveGameStateToCloud is reached.
		for(int i=0; i<Global.starsAchievedPerLevel.Length; i++)
		{
			gameData.allGameData.starsInEachLevel[i] = Global.starsAchievedPerLevel[i];
		}
		// Same inclusive city bound as above. Each city's unlockedLevels holds the latest level
		// number reached in that city, and the unlock checks for cities 1 to 13 below also read
		// it.
		for(int i=0; i<Global.latestLevelUnlocked.Length; i++)
		{
			if(i>Global.totalCitiesImplemented)
				break;
			gameData.allGameData.city[i].unlockedLevels = Global.latestLevelUnlocked[i];
		}
		// This third pass over the cities writes the kitchen upgrade state: products, appliances,
		// ingredients and exterior upgrades. City 0 reads one-dimensional level arrays, cities 1
		// to 13 read rows of two-dimensional tables, and any higher index falls to the default
		// case and is left untouched.
		for(int i=0;i<Global.citiesUnlocked.Length;i++)
		{
			if(i>Global.totalCitiesImplemented)
				break;
			switch (i) {
			case 0:
				// For city 0 every slot is replaced with a new SaveKitchenProducts on each save,
				// so no stale fields carry over. The code expects city[0].products to already
				// exist with at least productUpgradeLevel.Length slots, because it is never
				// allocated in this branch.
				for (int j =0; j<UpgradeManager.productUpgradeLevel.Length;j++) {
					gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
					gameData.allGameData.city[i].products[j].level = UpgradeManager.productUpgradeLevel[j];
					gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;
					// City 0 decides "unlocked" from the current Global.levelNumber. With
					// levelNumber 6, a product whose unlockLevel is 6 is saved as unlocked and one
					// with unlockLevel 7 is not. Cities 1 to 13 use a different test further down.
					if(Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
					{
						gameData.allGameData.city[i].products[j].isUnlocked = true;
					}
					
					else
					{
						gameData.allGameData.city[i].products[j].isUnlocked = false;
					}
				}
				// The appliances pass follows the same pattern as products: a fresh object per
				// slot, the level from the flat appliance array, the name from city 0's upgrade
				// table, and unlocked when levelNumber has reached unlockLevel.
				for (int e =0; e<UpgradeManager.applianceUpgradeLevel.Length;e++) {
					gameData.allGameData.city[i].appliances[e] = new SaveKitchenAppliances();
					gameData.allGameData.city[i].appliances[e].level = UpgradeManager.applianceUpgradeLevel[e];
					gameData.allGameData.city[i].appliances[e].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[e].applianceName;
					if(Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[e].unlockLevel)
					{
						gameData.allGameData.city[i].appliances[e].isUnlocked = true;
					}
					else
					{
						gameData.allGameData.city[i].appliances[e].isUnlocked = false;
					}
				} 
				// The source table for ingredients is ingredientUpgardePerCity, with that
				// spelling. Its entries supply the saved name and the unlockLevel threshold,
				// compared against Global.levelNumber as above.
				for (int k =0; k<UpgradeManager.ingredientUpgradeLevel.Length;k++) {
					gameData.allGameData.city[i].ingredients[k] = new SaveKitchenIngredients();
					gameData.allGameData.city[i].ingredients[k].level = UpgradeManager.ingredientUpgradeLevel[k];
					gameData.allGameData.city[i].ingredients[k].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[k].ingredientName;
					if(Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[k].unlockLevel)
					{
						gameData.allGameData.city[i].ingredients[k].isUnlocked = true;
					}
					else
					{
						gameData.allGameData.city[i].ingredients[k].isUnlocked = false;
					}
				}

				// Exterior upgrades are read from the interiorUpgrade array of
				// exteriorUpgradePerCity. Their saved level is the live upgradeLevel rather than a
				// value from a separate level array.
				for (int k =0; k<UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length;k++) 
				{
					gameData.allGameData.city[i].exteriorUpgrades[k] = new SaveExteriorUpgrades();
					gameData.allGameData.city[i].exteriorUpgrades[k].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[k].upgradeLevel;
					gameData.allGameData.city[i].exteriorUpgrades[k].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[k].name;
					// An exterior upgrade counts as unlocked once it has been bought at least
					// once. For example, upgradeLevel 0 saves false and upgradeLevel 2 saves true.
					if(UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[k].upgradeLevel > 0)
					{
						gameData.allGameData.city[i].exteriorUpgrades[k].isUnlocked = true;
					}
					else
					{
						gameData.allGameData.city[i].exteriorUpgrades[k].isUnlocked = false;
					}
				}
				break;
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
				// For cities 1 to 13, missing arrays are created with the column count
				// (GetLength(1)) of the two-dimensional level tables. That count is the same for
				// every city row, so each city gets arrays of equal length even when its own
				// upgrade list is shorter.
				if(gameData.allGameData.city[i].products == null)
				{
					gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
				}
				if(gameData.allGameData.city[i].appliances == null)
				{
					gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
				}
				if(gameData.allGameData.city[i].ingredients == null)
				{
					gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
				}
				
				// All the filling for cities 1 to 13 sits in the else branch of this exterior null
				// check. On a pass where exteriorUpgrades was null, this city's arrays are only
				// allocated, their slots stay null, and values are written on the next save that
				// finds exteriorUpgrades present.
				if(gameData.allGameData.city[i].exteriorUpgrades == null)
				{
					gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
				}
				
				else
				{
					// Every slot up to the table width gets a new object. Slots past this city's
					// own product count stay as empty defaults: a null name, level 0 and not
					// unlocked.
					for(int j=0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
					{
						gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
						// This guard keeps productUpgradePerCity[i] from being indexed past its
						// length when a city has fewer products than the table has columns.
						if(j<UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
						{
							// The tables have no row for city 0, so city i reads row i - 1. City 1
							// uses row 0 and city 13 uses row 12, which means the table needs at
							// least 13 rows for the highest city case.
							gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i-1,j];
							gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;
							// Cities 1 to 13 judge unlocks by the latest level reached in that
							// city minus one, not by Global.levelNumber. With
							// latestLevelUnlocked[i] = 5, an item with unlockLevel 4 is saved as
							// unlocked (4 >= 4) and one with unlockLevel 5 is not.
							if(Global.latestLevelUnlocked[i] - 1 >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
							{
								gameData.allGameData.city[i].products[j].isUnlocked = true;
							}
							
							else
							{
								gameData.allGameData.city[i].products[j].isUnlocked = false;
							}
						}
					}
					// The appliances for cities 1 to 13 use the same width, guard, row offset and
					// unlock test as the products above, taking their names from
					// applianceUpgradePerCity[i].
					for(int j=0; j<UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
					{
						gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
						if(j<UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
						{
							gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i-1,j];
							gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
							if(Global.latestLevelUnlocked[i] - 1 >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
							{
								gameData.allGameData.city[i].appliances[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].appliances[j].isUnlocked = false;
							}
						}
					}
					
					// The ingredients for cities 1 to 13 follow the same scheme, taking their
					// names and thresholds from ingredientUpgardePerCity[i].
					for(int j=0; j<UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
					{
						gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
						if(j<UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
						{
							gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i-1,j];
							gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
							if(Global.latestLevelUnlocked[i] - 1 >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
							{
								gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
							}
						}	
					}
					
					// This runs only when exteriorUpgrades already existed. The loop assumes that
					// array has at least interiorUpgrade.Length slots, which holds when it was
					// allocated by the branch above on an earlier pass.
					for(int j=0; j<UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
					{
						gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
						gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
						gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
						if(UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
						}
						else
						{
							gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
						}
					}
				}
				
				
				
				break;	
				
			default:
				break;
			}
									
		}		
		// The remaining onboarding and unlock flags are copied after the city passes. They do not
		// depend on them, so the order here does not matter.
		gameData.allGameData.isWelcomingOnBoardingDone = Global.isWelcomingOnBoardingDone;
		gameData.allGameData.isLevelUpOnBoardingDone = Global.isLevelUpOnBoardingDone;
		gameData.allGameData.isPastaOnboardingDone = Global.isPastaOnBoardingDone;
		gameData.allGameData.isBurnedPastaOnBoardingDone = Global.isBurnedPastaOnBoardingDone;
		gameData.allGameData.isLemonTeaOnBoardingDone = Global.isLemonTeaOnBoardingDone;
		gameData.allGameData.isCheeseCakeOnBoardingDone = Global.isCheeseCakeOnBoardingDone;
		gameData.allGameData.isRanOutOfCheeseOnBoardingDone = Global.isRanOutOfCheeseOnBoardingDone;
		gameData.allGameData.isRanOutOfBruschettaOnBoardingDone = Global.isRanOutOfBruschettaOnBoardingDone;
		gameData.allGameData.isPeachTeaOnBoardingDone = Global.isPeachTeaOnBoardingDone;
		gameData.allGameData.isBruschettaOnBoardingDone = Global.isBruschettaOnBoardingDone;
		gameData.allGameData.isCollectAllCoinsOnBoardingDone = Global.isCollectAllCoinsOnBoardingDone;
		gameData.allGameData.pizzaFirstOrder = Global.pizzaFirstOrder;
		gameData.allGameData.pizzaUnlockCheese = Global.pizzaUnlockCheese;
		gameData.allGameData.showOnBoardingForMissions = Global.showOnBoardingForMissions;
		gameData.allGameData.dumplingUnlocked = Global.DumplingUnlocked;
		gameData.allGameData.fishUnlocked = Global.FishUnlocked;
		gameData.allGameData.steakUnlocked = Global.SteakUnlocked;
		gameData.allGameData.noodlesUnlocked = Global.SoyGravy;
		gameData.allGameData.asianPuddingUnlocked = Global.AsianPuddingUnlocked;
		gameData.allGameData.totalNoOfWaffleServed = Global.totalNoOfWaffleServed;
		
		// The bound comes from noOfAchievements rather than from either array's length. Both
		// saveCityAchievements and customAchievements must hold at least that many entries, and
		// each save rebuilds every entry from scratch.
		for(int i=0;i<CustomAchievementsManager.noOfAchievements;i++)
		{
			gameData.allGameData.saveCityAchievements[i] = new SaveCityAchievements();
			gameData.allGameData.saveCityAchievements[i].isUnlocked = CustomAchievementsManager.customAchievements[i].isUnlocked;
			gameData.allGameData.saveCityAchievements[i].isClaimed = CustomAchievementsManager.customAchievements[i].isClaimed;
			gameData.allGameData.saveCityAchievements[i].name = CustomAchievementsManager.customAchievements[i].title;
		}
		
		// A fourth pass over the cities, with the same inclusive bound, copies mission progress.
		// Each city index maps to its own missionSetN and missNIDs pair in MissionSystemManager,
		// and indices above 13 are ignored.
		for(int i=0;i<Global.citiesUnlocked.Length;i++)
		{
			if(i>Global.totalCitiesImplemented)
				break;
			switch(i)
			{
				
			case 0:
				// As with the kitchen arrays, a null mission array is only allocated on this pass
				// and left with null slots. The mission data is copied on the next save that finds
				// the array present.
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					// For cities 0 to 2 the new array is sized from missionSetN.Length, while the
					// fill loop below counts up to missNIDs.Length. The two lengths have to agree
					// for every slot to be written without going out of range.
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.missionSet1.Length];
				}
				
				else
				{
					// Each mission entry is rebuilt with only its unlocked state, claimed state
					// and title. The save keeps no mission progress beyond these three fields.
					for(int j=0;j<MissionSystemManager.missIDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet1[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet1[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet1[j].title;
					}
				}
				break;
			case 1:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.missionSet2.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss2IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet2[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet2[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet2[j].title;
					}
				}
				break;
			case 2:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.missionSet3.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss3IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet3[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet3[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet3[j].title;
					}
				}
				break;
			case 3:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					// From city 3 onward, both the allocation and the loop use missNIDs.Length,
					// and the values are still read from the matching missionSetN.
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss4IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss4IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet4[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet4[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet4[j].title;
					}
				}
				break;
			case 4:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss5IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss5IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet5[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet5[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet5[j].title;
					}
				}
				break;
			case 5:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss6IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss6IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet6[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet6[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet6[j].title;
					}
				}
				break;
			case 6:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss7IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss7IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet7[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet7[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet7[j].title;
					}
				}
				break;
			case 7:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss8IDs.Length];
				}
				
				else
				{
					// For city 7 alone, any exception during the copy is caught and discarded.
					// Entries written before the failure stay in place, later ones keep their old
					// values or stay null, and the save carries on to the next city.
					try{
					for(int j=0;j<MissionSystemManager.miss8IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet8[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet8[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet8[j].title;
					}
					}
					catch(Exception){}
				}
				break;	
			case 8:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss9IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss9IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet9[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet9[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet9[j].title;
					}
				}
				break;	
				
			case 9:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss10IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss10IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet10[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet10[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet10[j].title;
					}
				}
				break;	
				
			case 10:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss11IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss11IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet11[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet11[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet11[j].title;
					}
				}
				break;
				
				
			case 11:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss12IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss12IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet12[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet12[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet12[j].title;
					}
				}
				break;
			
			case 12:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss13IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss13IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet13[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet13[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet13[j].title;
					}
				}
				break;
			
			case 13:
				if(gameData.allGameData.city[i].cityMissions == null)
				{
					gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss14IDs.Length];
				}
				
				else
				{
					for(int j=0;j<MissionSystemManager.miss14IDs.Length;j++)
					{
						gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
						gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet14[j].isUnlocked;
						gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet14[j].isClaimed;
						gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet14[j].title;
					}
				}
				break;

			default:
				break;
			}
								
			
		}

		// The challenge arrays are replaced with new arrays sized to Global's current lengths on
		// every save. Unlike starsInEachLevel, their saved lengths therefore always follow Global,
		// whatever they were before.
		gameData.allGameData.starsAchievedPerChallangeLevel = new int[Global.starsAchievedPerChallangeLevel.Length];
		for (int i=0; i<Global.starsAchievedPerChallangeLevel.Length; i++) {
			gameData.allGameData.starsAchievedPerChallangeLevel[i] = Global.starsAchievedPerChallangeLevel[i];
		}
		
		gameData.allGameData.isChallengeEnabled = new bool[Global.isChallengeEnabled.Length];
		for(int i=0; i<Global.isChallengeEnabled.Length; i++)
		{
			gameData.allGameData.isChallengeEnabled[i] = Global.isChallengeEnabled[i];
		}
		
		gameData.allGameData.isChallangeUnlocked = new bool[Global.isChallangeUnlocked.Length];
		for(int i=0; i<Global.isChallangeUnlocked.Length; i++)
		{
			gameData.allGameData.isChallangeUnlocked[i] = Global.isChallangeUnlocked[i];
		}
		
		gameData.allGameData.isChallangeCompleted = new bool[Global.isChallangeCompleted.Length];
		for(int i=0; i<Global.isChallangeCompleted.Length; i++)
		{
			gameData.allGameData.isChallangeCompleted[i] = Global.isChallangeCompleted[i];
		}
		
		gameData.allGameData.isChallangeRewardClaimed = new bool[Global.isChallangeRewardClaimed.Length];
		for(int i=0; i<Global.isChallangeRewardClaimed.Length; i++)
		{
			gameData.allGameData.isChallangeRewardClaimed[i] = Global.isChallangeRewardClaimed[i];
		}
		
		gameData.allGameData.latestChallangeLevelUnlocked = new int[Global.latestChallangeLevelUnlocked.Length];
		for(int i=0; i<Global.latestChallangeLevelUnlocked.Length; i++)
		{
			gameData.allGameData.latestChallangeLevelUnlocked[i] = Global.latestChallangeLevelUnlocked[i];
		}
		
		gameData.allGameData.isChallangedtimerEnd = new bool[Global.isChallangedtimerEnd.Length];
		for(int i=0; i<Global.isChallangedtimerEnd.Length; i++)
		{
			gameData.allGameData.isChallangedtimerEnd[i] = Global.isChallangedtimerEnd[i];
		}
		
		// Copying element by element into a new array means later reassignment of
		// Global.challangeTimer slots does not change the snapshot. The strings themselves are
		// shared, which is harmless because strings are immutable.
		gameData.allGameData.challangeTimer = new string[Global.challangeTimer.Length];
		for(int i=0; i<Global.challangeTimer.Length; i++)
		{
			gameData.allGameData.challangeTimer[i] = Global.challangeTimer[i];
		}
		
		// These scalars record when the current challenge period began and how far it has run.
		// They are saved alongside the arrays so the timer can be restored as a unit.
		gameData.allGameData.challangeElapsedTime = Global.challangeElapsedTime;
		gameData.allGameData.challangeStartDate = Global.challangeStartDate;
		gameData.allGameData.challangeStartMonth = Global.challangeStartMonth;
		gameData.allGameData.challangeStartYear = Global.challangeStartYear;
		gameData.allGameData.challangeStartTime = Global.challangeStartTime;
		gameData.allGameData.challengeFirstTime	= Global.ChallengeFirstTime;
		// The round-robin index is saved as it stands, so after a restore the challenge rotation
		// carries on from the same position instead of starting over.
		gameData.allGameData.roundRobinIndexForChallenge = Global.RoundRobinIndexForChallenge;
		
		gameData.allGameData.CookiesUnlocked = Global.CookiesUnlocked;
		gameData.allGameData.ChurrosUnlocked = Global.ChurrosUnlocked;
		gameData.allGameData.ChocolateTruffleUnlocked = Global.ChocolateTruffleUnlocked;
		
		gameData.allGameData.IsSpecialItem_1_Unlocked = Global.IsSpecialItem_1_Unlocked;
		gameData.allGameData.IsSpecialItem_2_Unlocked = Global.IsSpecialItem_2_Unlocked;
		
		gameData.allGameData.DonutUnlocked = Global.DonutUnlocked;
		gameData.allGameData.cherryTartUnlocked = Global.FishAndChipsCherryTratUnlock;
		gameData.allGameData.BBQKeyLimePieUnlock = Global.BBQKeyLimePieUnlock;
		
		// The daily bonus block runs only when the snapshot already has a timer array. When
		// dailyBonusTimer is null, for example on a fresh AllGameData, the block is skipped and
		// the field stays null for this save.
		if(gameData.allGameData.dailyBonusTimer != null)
		{
			// Global.LoadDailyBonus is called before Global.dailyBonusTimer is read, so the copy
			// is sized and filled from whatever that call leaves in the Global array.
			Global.LoadDailyBonus();
			gameData.allGameData.dailyBonusTimer = new string[Global.dailyBonusTimer.Length];
			for(int i=0; i<Global.dailyBonusTimer.Length; i++)
			{
				// A null source entry is skipped. The matching slot stays null anyway because a
				// new string array starts out all null, so the guard only avoids a pointless
				// assignment.
				if(Global.dailyBonusTimer[i] != null)
				{
					gameData.allGameData.dailyBonusTimer[i] = Global.dailyBonusTimer[i];
				}
			}
		}
		// This flag goes to gameData.pBGameData, a separate object from allGameData. It is written
		// here so that both objects are current when the save call below runs.
		gameData.pBGameData.isRewardGivenForDataLoss = Global.isRewardGivenForDataLoss; 
		gameData.allGameData.playerType = InAppPurchaseScript.typeOfPayer;
		
		gameData.allGameData.offerBuyCounterDuringChineseEvent	= ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent;
		gameData.allGameData.noOfPurchasesDone	= Global.noOfPurchasesDone;
		// This is reached only after every copy above has finished without an uncaught exception.
		// gameKey selects which saved game the snapshot is written under.
		SaveGameStateToCloud(gameKey);
	}
}
