/*
 * Plays kitchen scenes the way a player reaches them, then checks the cooking appliances, item
 * unlocking, a mission counter, the scale, and the seasonal artwork. PlayCity starts the game,
 * marks the city bought, runs an optional save hook, and applies appliance levels. It then taps
 * through the stat screen, play button and first level. The tests tap appliance methods by name
 * and wait simulated seconds before reading lights, sprites and flags. The seasonal tests set
 * three date environment variables before TestGame.Start and clear them in finally, so the next
 * test starts with no event. Every test ends by checking that Engine.Exceptions is empty.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The cooking helpers of a city's kitchen and the seasonal-event artwork, in the scenes the start
// builds: a city is played from the map as a player does.
public class KitchenTests {
    // From the map: the city's stat screen, its play button, then its first level. The city counts as bought, and the
    // appliance levels as upgraded (and anything else the save holds), as a player's save holds them.
    static void PlayCity(int cityID, Action save, params (int item, int level)[] applianceLevels) {
        TestGame.Start();
        TestGame.Wait(3);
        Global.citiesUnlocked[cityID] = true;
        // The hook runs after the city is marked bought and before the appliance levels are
        // applied, so anything it sets is already in place when the scene loads.
        save?.Invoke();
        // The appliance table is indexed by cityID - 1. For example, city 12 with (1, 1) writes
        // row 11, column 1. UpdateUpgradeLevelAppliance(cityID) then applies the table.
        foreach (var (item, level) in applianceLevels) UpgradeManager.newCitiesApplianceUpgradeLevel[cityID - 1, item] = level;
        UpgradeManager.UpdateUpgradeLevelAppliance(cityID);
        Program.Run("tap MenuSystem SetStatScreen " + cityID);
        TestGame.Wait(1);
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        TestGame.Wait(3);
        Program.Run("tap MenuSystem OnClickLevel 0");
        TestGame.Wait(0.5f);
        // Scene names run one above the city ID: city 10 plays in "City11" and city 0 plays in
        // "City1".
        Assert.Equal("City" + (cityID + 1), Engine.ActiveScene);
    }

    /// <summary>
    /// Throws if the object has no SpriteRenderer, because GetComponent then returns null.
    /// </summary>
    static Sprite Body(GameObject go) { return go.GetComponent<SpriteRenderer>().sprite; }

    // How many of the roller's two frames show over a third of a second.
    static int RollerFrames(SausageMaker maker) {
        // A set of bools holds at most two values. A count of 2 means the first roller frame
        // toggled during the ten samples at 1/30 s, so the roller turns. A count of 1 means it
        // stayed still.
        var seen = new System.Collections.Generic.HashSet<bool>();
        for (int i = 0; i < 10; i++) {
            TestGame.Wait(1f / 30f);
            seen.Add(maker.roller[0].activeSelf);
        }
        return seen.Count;
    }

    [Fact]
    public void ABlenderStartedInTheBubbleTeaCityMakesItsDrinkOverItsTimeWithTheSpritesOfItsLevel() {
        // City 10 with appliance item 0 at level 2, so every blender sprite checked below is the
        // [2] entry.
        PlayCity(10, null, (0, 2));
        JuiceMaker maker = JuiceMaker.instance;
        JuiceMakerClass lime = maker.juiceMakers[JuiceMaker.lime_Matcha];
        Assert.Same(maker.juicemakerbaseSprite[2], Body(lime.juiceMaker));
        Assert.Same(maker.juicemakerEmptySprite[2], Body(lime.juiceMakerJuiceEmpty));

        Program.Run("tap JuiceMaker StartJuicemaker 4");
        // Level 2 blends for 4 s (ServerData.json), then 0.35 s more before the drink shows.
        TestGame.Wait(4);
        // At 4 s the extra 0.35 s has not passed, so the red light is still on and the drink is
        // not ready.
        Assert.False(maker.isjuiceMakersReady[4]);
        Assert.True(lime.redLight.activeSelf);
        Assert.False(lime.greenLight.activeSelf);
        Transform drink = lime.juiceMakerJuice.transform.GetChild(0);
        Assert.False(drink.parent.parent.GetComponent<JuiceDetails>().isItemReady);

        // At 4.5 s in total, past 4.35 s, the light turns green and the drink is ready.
        TestGame.Wait(0.5f);
        Assert.True(lime.greenLight.activeSelf);
        Assert.False(lime.redLight.activeSelf);
        Assert.False(lime.paritclemaking.gameObject.activeSelf);
        Assert.True(drink.parent.parent.GetComponent<JuiceDetails>().isItemReady);
        Assert.Same(BubbleTeaKitchenManager.instance.lime_MatchaSpriteJuiceSprite[2], drink.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(maker.juicemakerFillSprite[2], drink.parent.GetComponent<SpriteRenderer>().sprite);
        IngredientDetails item = drink.parent.GetComponent<IngredientDetails>();
        // The drink's price comes from city 10's ingredient 1 at its current upgradeLevel, and its
        // XP comes from Ingredients.IngredientXP for ID 77.
        IngredientUpgrade iu = UpgradeManager.ingredientUpgardePerCity[10].ingredientUpgrade[1];
        Assert.Equal(77, item.ID);
        Assert.Equal(iu.price[iu.upgradeLevel], item.price);
        Assert.Equal(Ingredients.IngredientXP[77], item.XP);
        // The blender stays marked busy while its drink waits on it.
        Assert.False(maker.isjuiceMakersReady[4]);
        // Blender 0 was never started, so it is still free.
        Assert.True(maker.isjuiceMakersReady[0]);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ASausageUnitCooksOverItsTimeWhileTheRollerTurnsAndIsRefusedWhileItsSausageWaits() {
        // City 12 with appliance item 1 at level 1, so the body sprite is sausageMakerSprite[1].
        PlayCity(12, null, (1, 1));
        SausageMaker maker = SausageMaker.instance;
        Assert.Same(AlpineKitchenManager.instance.sausageMakerSprite[1], Body(maker.sausageMaker));
        // Level 1 holds three units (capacity), each idle: switch off, green light.
        Assert.All(maker.sausageUnit, u => Assert.True(u.sausageMaker.activeSelf && u.sausageMakerSwitchOFF.activeSelf && u.greenlight.activeSelf));

        SausageMakerUnit unit = maker.sausageUnit[1];
        // The tap argument 2 drives sausageUnit[1], one above the array index.
        Program.Run("tap SausageMaker StartSausageUnit 2");
        TestGame.Wait(1);
        Assert.True(unit.isWorking && unit.redLight.activeSelf && unit.sausageMakerSwitchON.activeSelf);
        // The switch can't be tapped while the unit cooks.
        Assert.False(unit.sausageSwitchCollider.activeSelf);
        // While the unit cooks, the roller's first frame toggles, so both frames are seen.
        Assert.Equal(2, RollerFrames(maker));
        Assert.False(maker.sausageUnit[0].isWorking);

        // Level 1 cooks for 5 s (ServerData.json).
        TestGame.Wait(3.5f);
        Assert.False(unit.sausage.activeSelf);
        // At about 5.2 s the cook is over: the sausage shows, the light is green and the switch
        // can be tapped again.
        TestGame.Wait(0.7f);
        Assert.False(unit.isWorking);
        Assert.True(unit.sausage.activeSelf && unit.greenlight.activeSelf && unit.sausageSwitchCollider.activeSelf);
        Assert.Same(AlpineKitchenManager.instance.sausageSprite[0], Body(unit.sausage));
        // With no unit working, the roller stays on one frame.
        Assert.Equal(1, RollerFrames(maker));

        // A unit that still holds its sausage ignores the tap.
        Program.Run("tap SausageMaker StartSausageUnit 2");
        TestGame.Wait(1);
        Assert.False(unit.isWorking);
        Assert.True(unit.sausageMakerSwitchOFF.activeSelf && unit.greenlight.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(3, 3)]
    public void TheSausageMakerShowsTheUnitsAndBodyOfItsLevel(int level, int units) {
        PlayCity(12, null, (1, level));
        SausageMaker maker = SausageMaker.instance;
        // The body sprite is indexed by the appliance level itself: level 0 uses sprite [0] and
        // level 3 uses sprite [3].
        Assert.Same(AlpineKitchenManager.instance.sausageMakerSprite[level], Body(maker.sausageMaker));
        Assert.True(maker.sausageMaker.GetComponent<BoxCollider>().enabled);
        // The units the level holds are set idle; the others stay as the scene has them.
        for (int i = 0; i < maker.sausageUnit.Length; i++) Assert.Equal(i >= units, maker.sausageUnit[i].sausageMakerSwitchON.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WithTheAutoCookerOnTheSausageMakerShowsTheAutoCookerAndTakesNoTaps() {
        try {
            // The flag is static, so finally clears it even when an assertion fails. Without that,
            // later tests would load the Alpine city with the auto cooker on.
            PlayCity(12, () => Global.isAutoCookerEnabledForAlpine = true);
            SausageMaker maker = SausageMaker.instance;
            Assert.Same(maker.autoCookerSausageMakerSprite, Body(maker.sausageMaker));
            Assert.False(maker.sausageMaker.GetComponent<BoxCollider>().enabled);
            Assert.All(maker.sausageUnit, u => Assert.True(u.sausageMakerSwitchON.activeSelf));
            Assert.Empty(Engine.Exceptions);
        } finally {
            Global.isAutoCookerEnabledForAlpine = false;
        }
    }

    [Fact]
    public void TheWaffleKitchenUnlocksEachItemOfTheLevelsReachedOnce() {
        PlayCity(8, null);
        // The counter is zeroed so it shows only this test's taps.
        Global.totalNumberOfItemsUnlocked = 0;
        IngredientUpgrade[] ingredients = UpgradeManager.ingredientUpgardePerCity[8].ingredientUpgrade;
        // Ingredient 3's unlock level is the level at which the strawberry item unlocks.
        int level = ingredients[3].unlockLevel;
        Program.Run("tap KitchenManager CheckForItemUnlocking " + level);
        Assert.Equal(1, Global.StrawberryUnlock);
        int unlocked = Global.totalNumberOfItemsUnlocked;
        Assert.True(unlocked >= 1);
        // Repeating a level that was already reached adds nothing to the count.
        Program.Run("tap KitchenManager CheckForItemUnlocking " + level);
        Assert.Equal(unlocked, Global.totalNumberOfItemsUnlocked);
        // Level 100 lies past every unlock level, so the later waffle items unlock too.
        Program.Run("tap KitchenManager CheckForItemUnlocking 100");
        Assert.Equal(1, Global.WaffleBlueBerrySyrupUnlock);
        Assert.Equal(1, Global.WaffleDomePlateUnlocked);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(5f, 5)]
    [InlineData(3f, 0)]
    public void TheSausageOnTheFoodWarmerCountsForMission8OnlyWhenTakenAfterFiveSeconds(float seconds, int counted) {
        // The counter is reset before playing, so it reflects only this run.
        Global.sausageKeepOnTableTimeInSec = 0;
        PlayCity(7, null);
        // PlayCity already waited 0.5 s in the level, so the total is about the given number of
        // seconds. At 5 s the take counts 5; at 3 s it counts 0.
        TestGame.Wait(seconds - 0.5f);
        Program.Run("tap StorageTimer OnMouseDown");
        Assert.Equal(counted, Global.sausageKeepOnTableTimeInSec);
        // Mission 8's item 11 unlocks only when the take counted.
        Assert.Equal(counted == 5, MissionSystemManager.missionSet8[11].isUnlocked);
        // Only the first take counts.
        TestGame.Wait(5 - seconds);
        Program.Run("tap StorageTimer OnMouseDown");
        Assert.Equal(counted, Global.sausageKeepOnTableTimeInSec);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ACookedIngredientOfTheUpgradeLevelEnlargesTheScaleAndLeavingRestoresIt() {
        PlayCity(0, null);
        GameObject scale = GameObject.Find("Scale");
        Vector3 original = scale.transform.localScale;
        // The cooked names carry city 0's ingredient 1 upgrade level. Ingredient2 gets the same
        // suffix but must not count.
        int level = UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[1].upgradeLevel;
        GameObject other = new GameObject("Ingredient2_Cooked" + level);
        other.AddComponent<BoxCollider>();
        GameObject cooked = new GameObject("Ingredient1_Cooked" + level);
        cooked.AddComponent<BoxCollider>();
        GameObject scaleItem = GameObject.Find("ScaleItem");

        scaleItem.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        Assert.Equal(original, scale.transform.localScale);
        scaleItem.SendMessage("OnTriggerEnter", cooked.GetComponent<Collider>());
        // One matching entry scales x by 1.2.
        Assert.Equal(original.x * 1.2f, scale.transform.localScale.x, 3);
        scaleItem.SendMessage("OnTriggerEnter", cooked.GetComponent<Collider>());
        scaleItem.SendMessage("OnTriggerEnter", cooked.GetComponent<Collider>());
        scaleItem.SendMessage("OnTriggerEnter", cooked.GetComponent<Collider>());
        // After four entries x is exactly 1.5, an absolute value rather than a multiple of the
        // original scale.
        Assert.Equal(1.5f, scale.transform.localScale.x, 3);
        scaleItem.SendMessage("OnTriggerExit", cooked.GetComponent<Collider>());
        // Exit restores the whole original vector, not just x.
        Assert.Equal(original, scale.transform.localScale);
        Assert.Empty(Engine.Exceptions);
    }

    // ---------------------------------------------------------------- seasonal artwork

    static string Date(DateTime d) { return d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture); }

    /// <summary>
    /// The order matters: StartMap writes announcement, start and end to indexes 0, 1 and 2. Each
    /// test clears all three in finally.
    /// </summary>
    static readonly string[] dateSettings = { "SEASONAL_EVENT_ANNOUNCEMENT_DATE", "SEASONAL_EVENT_START_DATE", "SEASONAL_EVENT_END_DATE" };

    // The map, with the seasonal event's dates set on SeasonalEventManager (days from now).
    static void StartMap(int announcement, int start, int end) {
        // The dates are written in UTC with a fixed invariant format before TestGame.Start, so the
        // start reads them.
        DateTime now = DateTime.UtcNow;
        Environment.SetEnvironmentVariable(dateSettings[0], Date(now.AddDays(announcement)));
        Environment.SetEnvironmentVariable(dateSettings[1], Date(now.AddDays(start)));
        Environment.SetEnvironmentVariable(dateSettings[2], Date(now.AddDays(end)));
        TestGame.Start();
        TestGame.Wait(3);
        Assert.Equal("MainMenu", Engine.ActiveScene);
    }

    // The art that a screen's piece (as the start builds it) shows: its normal art or the event's.
    static string Art(GameObject screen) {
        // Takes the first SpriteBundle under the screen, inactive children included, and returns
        // the name of its Image's sprite.
        return screen.GetComponentsInChildren<SpriteBundle>(true)[0].GetComponent<Image>().sprite.name;
    }

    /// <summary>
    /// A screen shows event art when its sprite is named after the screen plus "EventArt".
    /// </summary>
    static bool EventArt(GameObject screen) { return Art(screen) == screen.name + "EventArt"; }

    [Fact]
    public void WhileASeasonalEventRunsTheEventScreensGetTheEventSpritesOfTheirNames() {
        try {
            // Announced 10 days ago, started yesterday and ending in 5 days: the event is running.
            StartMap(-10, -1, 5);
            Assert.True(SeasonalEventManager.isSeasonalEventRunning);
            BundleScript bundle = BundleScript.instance;
            Assert.True(EventArt(bundle.cityEventFestivalPrefab));
            Assert.True(EventArt(bundle.halloweenStreetPopupPrefab));
            Assert.True(EventArt(bundle.tillNextTimePopupPrefab));
            // The announcement button keeps its art after the announcement, and a name the event's art lacks keeps its own.
            Assert.False(EventArt(bundle.AccouncementButtonPrefab));
            // A child whose SpriteBundle names "Ghost" and holds the Ghost sprite. After the stat
            // screen tap it still shows Ghost.
            GameObject unnamed = new GameObject("Ghost");
            unnamed.transform.SetParent(bundle.cityEventFestivalPrefab.transform, false);
            unnamed.AddComponent<Image>().sprite = Resources.Load<Sprite>("Ghost");
            unnamed.AddComponent<SpriteBundle>().spriteName = "Ghost";
            Program.Run("tap MenuSystem SetStatScreen 0");
            TestGame.Wait(0.5f);
            Assert.Equal("Ghost", unnamed.GetComponent<Image>().sprite.name);
            Assert.Empty(Engine.Exceptions);
        } finally {
            foreach (string name in dateSettings) Environment.SetEnvironmentVariable(name, null);
        }
    }

    [Fact]
    public void DuringTheAnnouncementOnlyTheAnnouncementAndTheAlwaysShownPopupsGetTheEventArt() {
        try {
            // Announced yesterday and starting in 2 days: the announcement phase, not a running
            // event.
            StartMap(-1, 2, 10);
            Assert.False(SeasonalEventManager.isSeasonalEventRunning);
            Assert.True(SeasonalEventManager.instance.canShowAnnouncementTimerForSeasonalEvent);
            BundleScript bundle = BundleScript.instance;
            Assert.True(EventArt(bundle.AccouncementButtonPrefab));
            Assert.True(EventArt(bundle.tillNextTimePopupPrefab));
            // The announcement button's first grandchild stays hidden during the announcement.
            Assert.False(bundle.AccouncementButtonPrefab.transform.GetChild(0).GetChild(0).gameObject.activeSelf);
            Assert.False(EventArt(bundle.cityEventFestivalPrefab));
            Assert.False(EventArt(bundle.halloweenStreetPopupPrefab));
            Assert.Empty(Engine.Exceptions);
        } finally {
            foreach (string name in dateSettings) Environment.SetEnvironmentVariable(name, null);
        }
    }

    [Theory]
    [InlineData(-20, -10, -1, false)]
    [InlineData(-10, -1, 5, true)]
    public void OutsideAnEventOrOfflineTheArtworkStays(int announcement, int start, int end, bool offline) {
        try {
            // The offline case uses the dates of a running event, so only the reachability setting
            // keeps the art normal. The other case's event ended yesterday.
            if (offline) Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", "NotReachable");
            StartMap(announcement, start, end);
            Assert.False(SeasonalEventManager.isSeasonalEventRunning);
            Assert.False(SeasonalEventManager.instance.canShowAnnouncementTimerForSeasonalEvent);
            BundleScript bundle = BundleScript.instance;
            // Normal art is named after the screen plus "Art".
            Assert.Equal("cityEventFestivalPrefabArt", Art(bundle.cityEventFestivalPrefab));
            Assert.False(EventArt(bundle.halloweenStreetPopupPrefab));
            Assert.False(EventArt(bundle.AccouncementButtonPrefab));
            Assert.False(EventArt(bundle.tillNextTimePopupPrefab));
            Assert.Empty(Engine.Exceptions);
        } finally {
            foreach (string name in dateSettings) Environment.SetEnvironmentVariable(name, null);
            // Reachability is cleared with the dates, so later starts are online.
            Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", null);
        }
    }
}
