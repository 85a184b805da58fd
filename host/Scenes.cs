// The scene lists: for each scene name, the GameObjects the start builds and the component types each carries,
// and the lengths of the serialized arrays that the code indexes. The plainest form of the game's scenes: no layout.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes {
    public static readonly List<string> Names = new List<string> {
        "Splash", "AgreementScene", "MainMenu",
        "City1", "City2", "City3", "City4", "City5", "City6", "City7", "City8", "City9", "City10", "City11", "City12", "City13", "City14",
    };

    static readonly (string, Type[])[] splash = {
        ("SessionHandler", new[] { typeof(SessionHandler), typeof(RandomGenerator) }),
        ("PBManager", new[] { typeof(Miveria.PBManager) }),
        ("GooglePlayServices", new[] { typeof(GooglePlayServices) }),
        ("GoogleCloudSave", new[] { typeof(GoogleCloudSave), typeof(GameData) }),
        ("AnalyticsManager", new[] { typeof(AnalyticsManager) }),
        ("FacebookAnalytics", new[] { typeof(FacebookAnalytics) }),
        ("AWSAnalytics", new[] { typeof(AWSAnalytics) }),
        ("FacebookManager", new[] { typeof(FacebookManager) }),
        ("ServerDataHandler", new[] { typeof(ServerDataHandler), typeof(SoundManagerForSplash) }),
    };

    // What the map and every city share: the services the menus and the kitchens call.
    static readonly (string, Type[])[] common = {
        ("SoundManager", new[] { typeof(SoundManager) }),
        ("OnBoarding", new[] { typeof(OnBoarding) }),
        ("PitchSystem", new[] { typeof(PitchSystem) }),
        ("ScriptLocalize", new[] { typeof(ScriptLocalize) }),
        ("AdManager", new[] { typeof(AdManager) }),
        ("InAppPurchaseScript", new[] { typeof(InAppPurchaseScript), typeof(CompleteProject.Purchaser) }),
        ("IAPMenuUIElements", new[] { typeof(IAPMenuUIElements) }),
        ("MiniStoreScript", new[] { typeof(MiniStoreScript) }),
        ("ChineseNewYearEvent", new[] { typeof(ChineseNewYearEvent) }),
        ("ChristmasOffer", new[] { typeof(ChristmasOffer) }),
        ("ThanksGivingEvent", new[] { typeof(ThanksGivingEvent) }),
        ("SeasonalEventManager", new[] { typeof(SeasonalEventManager) }),
        ("GenerateCollectableCoins", new[] { typeof(GenerateCollectableCoins) }),
        ("MissionSystemManager", new[] { typeof(MissionSystemManager) }),
        ("CustomAchievementsManager", new[] { typeof(CustomAchievementsManager), typeof(CustomQuestManager), typeof(GPAchievementManager) }),
        ("AndroidNative", new[] { typeof(AndroidNative) }),
        ("FacebookManager", new[] { typeof(FacebookManager) }),
        ("InitPlugins", new[] { typeof(InitPlugins) }),
        ("NotificationManager", new[] { typeof(NotificationManager) }),
        ("DailyRewardSystem", new[] { typeof(DailyRewardSystem) }),
        ("Game", new[] { typeof(Game) }),
        ("BundleScript", new[] { typeof(BundleScript) }),
    };

    static readonly (string, Type[])[] mainMenu = {
        ("MenuSystem", new[] { typeof(MenuSystem), typeof(MainMenuState), typeof(CitySelectionState), typeof(LevelSelection),
            typeof(UpgradeMenuState), typeof(ExteriorUpgradeState), typeof(StoreMenuState), typeof(AchievementsState),
            typeof(SlotMachineState), typeof(CareerState), typeof(SettingScript) }),
        ("CoinToGemConverter", new[] { typeof(CoinToGemConverter) }),
        ("FortuneWheelManager", new[] { typeof(FortuneWheelManager), typeof(SlotMachine), typeof(RandomRewardPosition) }),
        ("FacebookFriendDisplaySorter", new[] { typeof(FacebookFriendDisplaySorter) }),
        ("AnimationEvents", new[] { typeof(AnimationEvents) }),
        ("AnimationEventsDoubleDecker", new[] { typeof(AnimationEventsDoubleDecker) }),
    };

    // A city's kitchen manager, by its build name (City<cityID + 1>).
    static readonly Type[] kitchens = {
        typeof(KitchenManager), typeof(PizzaKitchenManager), typeof(MaxiconKitchenManager), typeof(BakeryKitchenManager),
        typeof(SandwichKitchenManager), typeof(AsianKitchenManager), typeof(BBQKitchenManager), typeof(BreakfastKitchenManager),
        typeof(WaffleKitchenManager), typeof(IcecreamKitchenManager), typeof(BubbleTeaKitchenManager), typeof(FishAndChipsKitchenManager),
        typeof(AlpineKitchenManager), typeof(KitchenManager),
    };

    static (string, Type[])[] City(int n) {
        return new (string, Type[])[] {
            ("MenuSystem", new[] { typeof(MenuSystem), typeof(InGameState), typeof(PauseMenuState), typeof(LevelResultState),
                typeof(StoreMenuState), typeof(UpgradeMenuState), typeof(AchievementsState), typeof(MainMenuState), typeof(SettingScript) }),
            ("KitchenManager", new[] { kitchens[n - 1] }),
            ("CustomerHandler", new[] { typeof(CustomerHandler) }),
            ("JuiceMaker", new[] { typeof(JuiceMaker) }),
            ("SausageMaker", new[] { typeof(SausageMaker) }),
            ("SpecialItem1", new[] { typeof(SpecialItem1) }),
            ("SpecialItem2", new[] { typeof(SpecialItem2) }),
            ("StorageTimer", new[] { typeof(StorageTimer) }),
            ("Scale/ScaleItem", new[] { typeof(ScaleItem) }),
        };
    }

    static (string obj, Type[] components)[] List(string scene) {
        if (scene == "Splash") return splash;
        if (scene == "MainMenu") return mainMenu.Concat(common).ToArray();
        if (scene == "AgreementScene") return new (string, Type[])[0];
        if (scene.StartsWith("City") && int.TryParse(scene.Substring(4), out int n) && n >= 1 && n <= kitchens.Length) return City(n).Concat(common).ToArray();
        return null;
    }

    public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int> {
        ["CitySelectionState.cities"] = 14,
        ["OnBoarding.inGameOnBoardingObjs"] = 69,
        ["SoundManager.audioClips"] = 78,
        ["ScriptLocalize.languageTabs"] = 12,
        // The store's free packs and their rewards (0 Facebook login, 1 invite, 3 page like, 4 Twitter follow, 5 Google
        // Play), which a Facebook login or logout from the settings refreshes.
        ["StoreMenuState.freePacks"] = 6,
        ["StoreMenuState.freePackCoinValues"] = 6,
        ["StoreMenuState.freePackGemValues"] = 6,
        ["OfferStack.coinMultiplierObjects"] = 2,
        ["OfferStack.gemMultiplierObjects"] = 2,
    };

    public static void Build(string scene) {
        var list = List(scene);
        if (list == null) {
            Console.WriteLine("[host] scene " + scene + " has no list: it is empty");
            return;
        }
        foreach (var (obj, components) in list) {
            // "Parent/Child" builds the child under a parent of that name.
            string[] path = obj.Split('/');
            var go = new GameObject(path[path.Length - 1]);
            if (path.Length == 2) go.transform.SetParent((GameObject.Find(path[0]) ?? new GameObject(path[0])).transform, false);
            foreach (Type t in components) Settings.Apply(go.AddComponent(t));
        }
    }
}
