/*
 * Tests the upgrade menu's buys of appliances, products and ingredients, the gem-bought
 * auto-cookers, and the special dishes. StartWith runs a first start only to write PlayerPrefs
 * (the onboarding flags and the test's own keys), then starts again on the same folder so the game
 * loads them. The tests drive the game with Program.Run commands (taps on MenuSystem methods,
 * back, wait) and check GameManager, Global, UpgradeManager and the menu's objects. Dispose puts
 * back the plain statics that playing, pausing, levelling up or switching city leave set.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The upgrade menu's buys, the auto-cookers, the special dishes.
public class UpgradeTests : IDisposable {
    // What these tests switch on in the game's plain statics (a level played, a pause, a level-up, a city).
    public void Dispose() {
        // A refill refused for lack of gems leaves the time scale at 0 (see the special-dish
        // tests), so it is set back to normal speed here.
        Time.timeScale = 1f;
        Global.isGamePlayState = false;
        InGameState.isPlayerPlaying = false;
        PauseMenuState.isGamePause = false;
        Global.isPlayerLevelUp = false;
        Global.cityID = 0;
    }

    // A player past the welcome and the upgrade tutorial, with the given PlayerPrefs, on the city map of city 0.
    static string StartWith(params (string key, int value)[] prefs) {
        // This start's game state is thrown away by the restart below; only its folder and
        // PlayerPrefs carry over.
        string dir = TestGame.Start();
        PlayerPrefs.SetInt("isWelcomingOnBoardingDone", 1);
        PlayerPrefs.SetInt("isUpgradeScreenOnBoardingDone", 1);
        // SetInt replaces an existing key, so a pair here can overwrite one of the two flags
        // above.
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Restart(dir);
        return dir;
    }

    // The game started again on the same data folder, up to the city map.
    static void Restart(string dir) {
        // Saved before StartIn, because Engine.Reset starts PlayerPrefs over and anything unsaved
        // would be lost.
        PlayerPrefs.Save();
        TestGame.StartIn(dir);
        // Five seconds of game time takes a start from Splash to the city map.
        TestGame.Wait(5);
    }

    /// <summary>
    /// Looked up on every use, so after a restart it reads the current run's MenuSystem.
    /// </summary>
    static UpgradeMenuState Menu { get { return MenuSystem.instance.GetComponent<UpgradeMenuState>(); } }

    static void OpenUpgradeMenu() {
        Program.Run("tap MenuSystem LoadInteriorUpgradeScreen");
        TestGame.Wait(1.5f);
        // The tap's result isn't asserted here; reaching the upgrade state is the check.
        Assert.Equal(StateID.UpgradeMenuState, MenuSystem.instance.CurrentStateID);
    }

    /// <summary>
    /// Program.Run must return null for the tap, so a tap the program answers with text fails the
    /// test.
    /// </summary>
    static void Tap(string method, int argument) { Assert.Null(Program.Run("tap MenuSystem " + method + " " + argument)); }
    static void Tap(string method) { Assert.Null(Program.Run("tap MenuSystem " + method)); }

    /// <summary>
    /// For example, Stars(0, 17) gives levels 0 to 16, and Stars(80, 21) gives levels 80 to 100.
    /// </summary>
    static int[] Stars(int from, int count) { return Enumerable.Range(from, count).ToArray(); }

    static (string, int)[] With(int[] levels, params (string, int)[] prefs) {
        // For example, With(Stars(0, 2), ("TG", 40)) gives ("TG", 40), ("starsAchievedPerLevel0",
        // 3), ("starsAchievedPerLevel1", 3): three stars on each listed level, after the given
        // keys.
        return prefs.Concat(levels.Select(i => ("starsAchievedPerLevel" + i, 3))).ToArray();
    }

    // City1's kitchen throws on load in SausageMaker (another job); these jobs' own code must not throw.
    static void AssertNoExceptionIn(params string[] types) {
        // An exception fails the test only if its text names one of these types followed by a dot,
        // as in a stack frame "SpecialItem2.Refill…". Exceptions thrown from other types are
        // ignored.
        Assert.DoesNotContain(Engine.Exceptions, e => types.Any(t => e.ToString().Contains(t + ".")));
    }

    // ------------------------------------------------------------------ the upgrade menu's buys

    [Fact]
    public void UpgradeMenuBuysAnApplianceWithCoinsAndRaisesItsLevel() {
        StartWith(("TC", 1000));
        OpenUpgradeMenu();
        Assert.Equal("150", Menu.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[0].coinForUpgrade.text);

        Tap("OnApplianceBuyClick", 0);

        // 1000 - 150 = 850 coins. The next level's price then shows 600.
        Assert.Equal(850, GameManager.TC);
        Assert.Equal(1, UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[0].upgradeLevel);
        Assert.Equal(12, PlayerExperience.PX);
        Assert.Equal("600", Menu.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[0].coinForUpgrade.text);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Product 0 costs 120 coins. The three ingredient-0 levels cost 100, 400 and 900, leaving 5000
    /// - 1520 = 3480, and together they take 3 gems.
    /// </summary>
    [Fact]
    public void ProductAndIngredientBuysTakeTheirCoinsAndTheLastLevelItsGems() {
        StartWith(("TC", 5000));
        OpenUpgradeMenu();
        int gems = GameManager.TG;

        Tap("OnProductsBuyClick", 0);
        Assert.Equal(5000 - 120, GameManager.TC);
        Assert.Equal(1, UpgradeManager.productUpgradePerCity[0].productUpgrade[0].upgradeLevel);

        Tap("OnIngredientsBuyClick", 0);
        Tap("OnIngredientsBuyClick", 0);
        Tap("OnIngredientsBuyClick", 0);
        Assert.Equal(5000 - 120 - 100 - 400 - 900, GameManager.TC);
        Assert.Equal(gems - 3, GameManager.TG);
        Assert.Equal(3, UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[0].upgradeLevel);
        Assert.True(Menu.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[0].upgradeMaxedOut.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Two product buys take 120 + 480 from 700, leaving 100. The third product level also needs
    /// gems, so with 0 gems it is refused even at 2000 coins. With 100 coins, appliance 0 at 150
    /// and ingredient 1 are refused too. storeID reads 1 after the gem shortage and 0 after the
    /// coin shortage.
    /// </summary>
    [Fact]
    public void BuysAreRefusedWhenCoinsOrGemsAreShort() {
        StartWith(("TC", 700));
        OpenUpgradeMenu();

        Tap("OnProductsBuyClick", 0);
        Tap("OnProductsBuyClick", 0);
        Assert.Equal(100, GameManager.TC);
        GameManager.TC = 2000;
        GameManager.TG = 0;
        Tap("OnProductsBuyClick", 0);
        Assert.Equal(2000, GameManager.TC);
        Assert.Equal(2, UpgradeManager.productUpgradePerCity[0].productUpgrade[0].upgradeLevel);
        Assert.Equal("You don't have enough gems.", MainMenuState.instance.popupText.text);
        Assert.Equal(1, CitySelectionState.instance.storeID);

        GameManager.TC = 100;
        Tap("OnApplianceBuyClick", 0);
        Tap("OnIngredientsBuyClick", 1);
        Assert.Equal(100, GameManager.TC);
        Assert.Equal(0, UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[0].upgradeLevel);
        Assert.Equal(0, UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[1].upgradeLevel);
        Assert.Equal("You don't have enough coins.", MainMenuState.instance.popupText.text);
        Assert.Equal(0, CitySelectionState.instance.storeID);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// citiesUnlocked1 lets SetStatScreen 1 switch to city 1. Appliance 2 of city 0 costs 250 and
    /// product 1 of city 1 costs 240, so 5000 - 490 = 4510.
    /// </summary>
    [Fact]
    public void BoughtLevelsAreSavedAndReadBackOnTheNextStart() {
        string dir = StartWith(("TC", 5000), ("citiesUnlocked1", 1));
        OpenUpgradeMenu();
        Tap("OnApplianceBuyClick", 2);
        Tap("OnClickBackButton");
        Tap("SetStatScreen", 1);
        TestGame.Wait(1);
        OpenUpgradeMenu();
        Tap("OnProductsBuyClick", 1);
        Assert.Equal(5000 - 250 - 240, GameManager.TC);

        // Emptied before the restart, so the levels checked afterwards can only come from saved
        // data.
        UpgradeManager.applianceUpgradeLevel = new int[0];
        UpgradeManager.newCitiesProductUpgradeLevel = new int[0, 0];
        Restart(dir);

        Assert.Equal(1, UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeLevel);
        Assert.Equal(1, UpgradeManager.productUpgradePerCity[1].productUpgrade[1].upgradeLevel);
        // City 0's product 1 stays at 0, so the city-1 buy was saved under city 1 only.
        Assert.Equal(0, UpgradeManager.productUpgradePerCity[0].productUpgrade[1].upgradeLevel);
        OpenUpgradeMenu();
        Assert.Equal("1000", Menu.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].coinForUpgrade.text);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Without the onboarding flags the upgrade tutorial plays. Appliance 0 is refused (1000
    /// stays), and appliance 2 costs 250 (750 left) and ends the tutorial. After that, appliance 0
    /// sells at 150, leaving 600.
    /// </summary>
    [Fact]
    public void TheUpgradeTutorialLetsOnlyTheOvenBeBought() {
        string dir = TestGame.Start();
        PlayerPrefs.SetInt("TC", 1000);
        Restart(dir);
        OpenUpgradeMenu();
        Assert.True(OnBoarding.instance.onBoardingPlaying);

        Tap("OnApplianceBuyClick", 0);
        Assert.Equal(1000, GameManager.TC);
        Tap("OnApplianceBuyClick", 2);
        Assert.Equal(750, GameManager.TC);
        Assert.True(Global.isUpgradeScreenOnBoardingDone);
        Assert.False(OnBoarding.instance.onBoardingPlaying);
        Tap("OnApplianceBuyClick", 0);
        Assert.Equal(600, GameManager.TC);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Tab 1 shows ingredients and tab 0 equipment. The back button returns to the city map and the
    /// next button opens level selection.
    /// </summary>
    [Fact]
    public void TabsBackAndNextSwitchOrLeaveTheUpgradeMenu() {
        StartWith();
        OpenUpgradeMenu();
        Tap("OnClickUpgradeType", 1);
        Assert.Equal("IngredientsTab", Global.newScreenTab);
        Assert.True(Menu.enableButtons.buttons[1].activeSelf);
        Assert.False(Menu.enableButtons.buttons[0].activeSelf);
        Tap("OnClickUpgradeType", 0);
        Assert.Equal("EquipmentsTab", Global.newScreenTab);

        Tap("OnClickBackButton");
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.False(Menu.upgradeScreen.activeSelf);

        OpenUpgradeMenu();
        Tap("OnClickNextButton");
        Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);

        // The back key closes the open popups one a press, the topmost first, then leaves.
        OpenUpgradeMenu();
        Program.Run("back");
        Assert.Equal(StateID.UpgradeMenuState, MenuSystem.instance.CurrentStateID);
        Assert.False(AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf);
        // Capped at 20 presses, so a back key that never leaves the menu can't loop forever.
        for (int i = 0; i < 20 && MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState; i++) Program.Run("back");
        Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ the auto-cookers

    [Fact]
    public void AnUnlockedAutoCookerIsBoughtWithGemsAndSwitchedOn() {
        StartWith(With(Stars(0, 17), ("TG", 40)));
        OpenUpgradeMenu();
        Assert.True(Global.isAutoCookerUnlockedForPasta);
        Assert.True(Menu.autoCookerUnlockInfoPopup.activeSelf);
        // Three-starring levels 0 to 16 unlocks the pasta auto-cooker, whose offer timer starts
        // just under three days. Buying it takes 15 gems and gives 100 XP.
        Assert.Equal("2d:23h:59m", Menu.autoCookerTimerLable.text);
        int gems = GameManager.TG, xp = Global.totalXPEarned;

        Tap("UnlockAutoCookerForPasta");
        TestGame.Wait(1);

        Assert.Equal(gems - 15, GameManager.TG);
        Assert.True(Global.isAutoCookerPurchased);
        Assert.True(Global.isAutoCookerEnabledForPasta);
        Assert.True(Menu.autoCookerOnButton.activeSelf);
        Assert.False(Menu.autoCookerUnlockInfoPopup.activeSelf);
        Assert.Equal(xp + 100, Global.totalXPEarned);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// With 14 gems, 1 short of 15, the unlock is refused and the toggle does nothing because
    /// nothing was bought. With 15 gems the buy leaves 0 and switches the cooker on. The first
    /// toggle then turns it off and shows the red sauce pan panel, and the second turns it back on.
    /// </summary>
    [Fact]
    public void AnAutoCookerIsRefusedWhenGemsAreShortAndOnlyABoughtOneToggles() {
        StartWith(With(Stars(0, 17)));
        OpenUpgradeMenu();
        GameManager.TG = 14;
        Tap("DisableAutoCookerUnlockInfoPopup");
        Assert.False(Menu.autoCookerUnlockInfoPopup.activeSelf);

        Tap("UnlockAutoCookerForPasta");
        Tap("ToggleAutoCooker");
        Assert.Equal(14, GameManager.TG);
        Assert.False(Global.isAutoCookerPurchased);
        Assert.False(Global.isAutoCookerEnabledForPasta);
        Assert.Equal("You don't have enough gems.", MainMenuState.instance.popupText.text);

        GameManager.TG = 15;
        Tap("UnlockAutoCookerForPasta");
        Assert.Equal(0, GameManager.TG);
        Tap("ToggleAutoCooker");
        Assert.False(Global.isAutoCookerEnabledForPasta);
        Assert.True(Menu.autoCookerOffButton.activeSelf);
        Assert.True(Menu.redSaucePanPanel.activeSelf);
        Tap("ToggleAutoCooker");
        Assert.True(Global.isAutoCookerEnabledForPasta);
        Assert.False(Menu.redSaucePanPanel.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// After the buy, the cloud save's data holds the purchase flags and the gem count, and files
    /// appear under server-data/gpgs next to the data folder.
    /// </summary>
    [Fact]
    public void ABoughtAutoCookerIsBackedUpToTheCloud() {
        string dir = StartWith(With(Stars(0, 17), ("TG", 40), ("IsMigrationDoneEventCalled", 1)));
        OpenUpgradeMenu();
        Tap("UnlockAutoCookerForPasta");
        TestGame.Wait(1);

        AllGameData sent = GoogleCloudSave.instance.gameData.allGameData;
        Assert.True(sent.isAutoCookerPurchased);
        Assert.True(sent.isAutoCookerEnabledForPasta);
        Assert.Equal(GameManager.TG, sent.gems);
        string gpgs = Path.Combine(Path.GetDirectoryName(dir), "server-data", "gpgs");
        Assert.NotEmpty(Directory.GetFiles(gpgs, "*", SearchOption.AllDirectories));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheAutoCookerOfferEndsWhenItsTimerRunsOut() {
        string dir = StartWith(("isAutoCookerUnlockedForPasta", 1));
        // 73 hours back, past the 72 that the timer counts down from (2d:23h:59m at the start of
        // the offer).
        PlayerPrefs.SetString("startDateAutoCookerTimer", DateTime.Now.AddHours(-73).ToString());
        Restart(dir);
        OpenUpgradeMenu();
        TestGame.Wait(0.5f);

        Assert.False(Global.isAutoCookerUnlockedForPasta);
        Assert.True(Global.isAutoCookerPurchasedTimerEnd);
        Assert.False(Menu.autoCookerPanel.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Three stars on levels 80 to 100 plus citiesUnlocked2 unlock city 2's auto-cooker, which
    /// costs 30 gems.
    /// </summary>
    [Fact]
    public void TexMexStreetsAutoCookerCostsThirtyGems() {
        StartWith(With(Stars(80, 21), ("TG", 50), ("citiesUnlocked2", 1)));
        Tap("SetStatScreen", 2);
        TestGame.Wait(1);
        OpenUpgradeMenu();
        TestGame.Wait(0.5f);
        Assert.True(Global.isAutoCookerUnlockedForMaxicon);
        Assert.Equal("2d:23h:59m", Menu.autoCookerTexMex.autoCookerTimerLableTexMex.text);
        int gems = GameManager.TG;

        Tap("UnlockAutoCookerForTexMex");

        Assert.Equal(gems - 30, GameManager.TG);
        Assert.True(Global.isAutoCookerPurchasedForMaxicon);
        Assert.True(Global.isAutoCookerEnabledForMaxicon);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ the special dishes

    [Fact]
    public void ASpecialDishIsUnlockedInTheMenuAndRefilledInTheKitchen() {
        StartWith(("TG", 40), ("IsSpecialItem_1_Unlocked", 1));
        OpenUpgradeMenu();
        int gems = GameManager.TG;
        // Slot 5 is the second special dish. With the first one unlocked it costs 10 gems, and its
        // stock is filled to maxSI2.
        Tap("UnlockSpecialItems", 5);
        Assert.Equal(gems - 10, GameManager.TG);
        Assert.Equal(1, Global.IsSpecialItem_2_Unlocked);
        Assert.Equal(UpgradeManager.maxSI2, Global.SI_2_Count);

        Global.SI_2_Count = 2;
        Tap("LoadNextScene", 0);
        TestGame.Wait(2);
        Assert.Equal(StateID.InGameState, MenuSystem.instance.CurrentStateID);
        Tap("EnableRefillPopupForSpecialItem2");
        Assert.True(InGameState.instance.refillPopup.activeSelf);
        Assert.Equal("3", InGameState.instance.refillButtonGemCostText.text);
        // While the refill popup is open the dust bin's collider is off. The 3-gem refill closes
        // the popup, turns the collider back on and restores the full stock.
        Assert.False(KitchenManager.instance.dustBinCollider.enabled);

        Tap("RefillSpecialItem2");

        Assert.Equal(gems - 10 - 3, GameManager.TG);
        Assert.Equal(UpgradeManager.maxSI2, Global.SI_2_Count);
        Assert.False(InGameState.instance.refillPopup.activeSelf);
        Assert.True(KitchenManager.instance.dustBinCollider.enabled);
        Assert.NotEmpty(SpecialItem2.instance.specialItem2SpriteRenderer);
        Assert.All(SpecialItem2.instance.specialItem2SpriteRenderer, r => Assert.NotNull(r.sprite));
        // The first special dish's pieces show its upgrade level's sprite too.
        Assert.NotEmpty(SpecialItem1.instance.specialItem1SpriteRenderer);
        Assert.All(SpecialItem1.instance.specialItem1SpriteRenderer, r => Assert.NotNull(r.sprite));
        AssertNoExceptionIn("UpgradeMenuState", "SpecialItem2", "InGameState");
    }

    /// <summary>
    /// SI_2_Count 0 is read on load, so the map's product slot 5 offers a 3-gem refill.
    /// </summary>
    [Fact]
    public void ASpecialDishWithNoStockIsRefilledFromTheMapsUpgradeScreen() {
        StartWith(("TG", 40), ("IsSpecialItem_2_Unlocked", 1), ("SI_2_Count", 0));
        OpenUpgradeMenu();
        Assert.Equal("3", Menu.productUpgradeDetails[0].upgradeDetailsForProduct[5].gemForRefill.text);
        int gems = GameManager.TG;

        Tap("RefillSpecialItem2");

        Assert.Equal(gems - 3, GameManager.TG);
        Assert.Equal(UpgradeManager.maxSI2, Global.SI_2_Count);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// With a stock of 8 the refill charges nothing. With stock 0 and 2 gems, under the price of 3,
    /// it is refused and the game is left at time scale 0. With 9 gems, under the unlock price of
    /// 10, the unlock is refused.
    /// </summary>
    [Fact]
    public void SpecialDishesAreRefusedWhenGemsAreShortAndAFullStockIsNotRefilled() {
        StartWith(("IsSpecialItem_2_Unlocked", 1), ("SI_2_Count", 8));
        Tap("LoadNextScene", 0);
        TestGame.Wait(2);
        int gems = GameManager.TG;
        Tap("RefillSpecialItem2");
        Assert.Equal(gems, GameManager.TG);

        Global.SI_2_Count = 0;
        GameManager.TG = 2;
        Tap("RefillSpecialItem2");
        Assert.Equal(0, Global.SI_2_Count);
        Assert.Equal(2, GameManager.TG);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("You don't have enough gems.", MainMenuState.instance.popupText.text);

        Global.IsSpecialItem_2_Unlocked = 0;
        GameManager.TG = 9;
        Tap("UnlockSpecialItems", 5);
        Assert.Equal(0, Global.IsSpecialItem_2_Unlocked);
        Assert.Equal(9, GameManager.TG);
        AssertNoExceptionIn("UpgradeMenuState", "SpecialItem2", "InGameState");
    }

    /// <summary>
    /// City 1's slot-5 dish unlocks for 12 gems and fills to maxCountChoclateTruffle. In its level,
    /// the back key opens the pause menu, where the refill costs 3 gems, leaving gems - 15.
    /// </summary>
    [Fact]
    public void PizzaStreetsChocolateTruffleIsUnlockedAndRefilledFromThePauseMenuAtItsOwnPrices() {
        StartWith(("TG", 40), ("citiesUnlocked1", 1));
        Tap("SetStatScreen", 1);
        TestGame.Wait(1);
        OpenUpgradeMenu();
        int gems = GameManager.TG;
        Tap("UnlockSpecialItems", 5);
        Assert.Equal(gems - 12, GameManager.TG);
        Assert.Equal(1, Global.ChocolateTruffleUnlocked);
        Assert.Equal(UpgradeManager.maxCountChoclateTruffle, Global.ChocolateTruffleCount);

        Global.ChocolateTruffleCount = 3;
        Tap("LoadNextScene", 1);
        TestGame.Wait(2);
        Program.Run("back");
        Assert.Equal(StateID.PauseMenuState, MenuSystem.instance.CurrentStateID);
        Tap("RefillSpecialItem2");

        Assert.Equal(gems - 12 - 3, GameManager.TG);
        Assert.Equal(UpgradeManager.maxCountChoclateTruffle, Global.ChocolateTruffleCount);
        Assert.NotEmpty(SpecialItem2.instance.specialItem2SpriteRenderer);
        Assert.All(SpecialItem2.instance.specialItem2SpriteRenderer, r => Assert.Null(r.sprite));
        AssertNoExceptionIn("UpgradeMenuState", "SpecialItem2", "InGameState");
    }
}
