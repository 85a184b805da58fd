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
        ("AndroidNative", new[] { typeof(AndroidNative) }),
        ("FacebookIAP", new[] { typeof(FacebookIAP) }),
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
        ("StoreScreen/IAPMenuUIElements", new[] { typeof(IAPMenuUIElements), typeof(Animator) }),
        ("MiniStoreScript", new[] { typeof(MiniStoreScript), typeof(UnityEngine.UI.Image) }),
        ("MiniStoreScript/MiniStorePopUp", new Type[0]),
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
                typeof(StoreMenuState), typeof(UpgradeMenuState), typeof(AchievementsState), typeof(MainMenuState), typeof(CitySelectionState), typeof(SettingScript) }),
            ("KitchenManager", new[] { kitchens[n - 1] }),
            ("CustomerHandler", new[] { typeof(CustomerHandler) }),
            ("SpecialItem2", new[] { typeof(SpecialItem2) }),
        }.Concat(Appliances(n)).ToArray();
    }

    // The appliances a city's kitchen has, as the code shows them: SpecialItem1 and ScaleItem act in city 0 only, the
    // storage timer times the breakfast sausage on the food warmer (ingredient 55, mission set 8), the juice maker takes
    // its drinks from BubbleTeaKitchenManager and the sausage maker its sprites from AlpineKitchenManager.
    static (string, Type[])[] Appliances(int n) {
        switch (n) {
            case 1: return new (string, Type[])[] { ("SpecialItem1", new[] { typeof(SpecialItem1) }), ("Scale/ScaleItem", new[] { typeof(ScaleItem) }) };
            case 8: return new (string, Type[])[] { ("StorageTimer", new[] { typeof(StorageTimer), typeof(IngredientDetails) }) };
            case 11: return new (string, Type[])[] { ("JuiceMaker", new[] { typeof(JuiceMaker) }) };
            case 13: return new (string, Type[])[] { ("SausageMaker", new[] { typeof(SausageMaker) }) };
            default: return new (string, Type[])[0];
        }
    }

    static (string obj, Type[] components)[] List(string scene) {
        if (scene == "Splash") return splash;
        if (scene == "MainMenu") return mainMenu.Concat(common).ToArray();
        if (scene == "AgreementScene") return new (string, Type[])[0];
        if (scene.StartsWith("City") && int.TryParse(scene.Substring(4), out int n) && n >= 1 && n <= kitchens.Length) return City(n).Concat(common).ToArray();
        return null;
    }

    // How many children the scene gives the objects of serialized fields whose children the code reads by position
    // (GetChild(childCount - n)), keyed like ArrayLengths ("Type.field[]" for an array's elements).
    public static readonly Dictionary<string, int> ChildCounts = new Dictionary<string, int> {
        // Each claim marker's last child holds its "!".
        ["AchievementsState.claimIndicators[]"] = 1,
        // An upgrade tile's info: the affordable marker second to last, the new-item badge last; its unlock text's
        // marker last; a badge's count text last.
        ["UpgradeDetailsForKitchen.itemInfo"] = 2,
        ["UpgradeDetailsForKitchen.unlockLevelText"] = 1,
        ["AvailabilityIndicators.indicators[]"] = 1,
    };

    public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int> {
        ["CitySelectionState.cities"] = 14,
        ["CityUnlockInfoObjects.bGIngredientImages"] = 14,
        ["CityUnlockInfoObjects.dishImages"] = 14,
        ["CityUnlockInfoObjects.downloadingTextString"] = 14,
        ["CitySelectionState.bubbleTeaOnboardingCityMap"] = 1,
        ["FacebookFriendDisplaySorter.fbFriends"] = 3,
        ["FacebookFriendDisplaySorter.fbFriendBgLabel"] = 3,
        ["OnBoarding.inGameOnBoardingObjs"] = 69,
        ["SoundManager.audioClips"] = 78,
        ["ScriptLocalize.languageTabs"] = 12,
        // The store's free packs (0 Facebook login, 1 invite, 3 page like, 4 Twitter follow, 5 Google Play), which a
        // Facebook login or logout from the settings refreshes.
        ["StoreMenuState.freePacks"] = 6,
        ["OfferStack.coinMultiplierObjects"] = 2,
        ["OfferStack.gemMultiplierObjects"] = 2,
        ["AchievementsState.categories"] = 3,
        ["AchievementsState.enableButtons"] = 3,
        ["AchievementsState.disableButtons"] = 3,
        ["AchievementsState.claimIndicators"] = 10,
        // A row's reward and XP labels, where its claimed coins and XP fly from: below the HUD they fly to.
        ["AchievementUI.rewardText.y"] = -2,
        ["AchievementUI.xpText.y"] = -2,
        // The upgrade menu: one set of tiles ([0]), as many tiles as a city has appliances (ids 0-7), ingredients and
        // products (ids 0-5), a sprite per level 0-3, info text and a pip per level below the cap of 3; badges 0 and 1,
        // category tabs 0 and 1.
        ["UpgradeMenuState.kitchenUpgradeDetails"] = 1,
        ["UpgradeMenuState.ingredientUpgradeDetails"] = 1,
        ["UpgradeMenuState.productUpgradeDetails"] = 1,
        ["KitchenUpgradeDetails.upgradeDetailsForKitchen"] = 8,
        ["IngredientUpgradeDetails.upgradeDetailsForIngredients"] = 9,
        ["ProductUpgradeDetails.upgradeDetailsForProduct"] = 6,
        ["UpgradeDetailsForKitchen.itemSprite"] = 4,
        ["UpgradeDetailsForKitchen.itemInfoString"] = 3,
        ["UpgradeDetailsForKitchen.itemDescription"] = 3,
        ["UpgradeDetailsForKitchen.upgradeLevelIndicator"] = 3,
        ["AvailabilityIndicators.indicators"] = 2,
        ["UiButtonsUpgradeMenu.buttons"] = 2,
        // The level selection's trucks (the upgrade menu's next button places the teleport effect above the current
        // one): Global's 40 levels and 5 challenge levels a city.
        ["LevelSelection.levelDetails"] = 40,
        ["LevelSelection.challengeLevelDetails"] = 5,
        // A city's second special dish: a piece on the counter per item of its stock (UpgradeManager.maxSI2 and the
        // like, 8), a sprite set per upgrade level 0-3.
        ["SpecialItem2.specialItem2SpriteRenderer"] = 8,
        ["SpecialItem2UpgradeSprites.specialItem2Upgrade"] = 4,
        ["SpecialItem2Upgrade.sprites"] = 8,
        // The store's combo packs (the upgrade menu sets their labels on entry): 4 packs, the 2x and 3x values.
        // The store: 7 coin and 7 gem packs (price slots 0-13), the 6 free packs, 4 combo labels with 2 value sets.
        ["IAPMenuUIElements.priceLabel"] = 14,
        ["IAPMenuUIElements.coinValueText"] = 7,
        ["IAPMenuUIElements.gemValueText"] = 7,
        ["IAPMenuUIElements.coinStartPos"] = 7,
        ["IAPMenuUIElements.starterPackPrice"] = 2,
        ["IAPMenuUIElements.offerPackPrice"] = 4,
        ["IAPMenuUIElements.offerPackExtraCoinLabel"] = 2,
        ["IAPMenuUIElements.offerPackExtraGemLabel"] = 2,
        ["IAPMenuUIElements.coinPackExtraLabel"] = 7,
        ["IAPMenuUIElements.gemPackExtraLabel"] = 7,
        ["StoreMenuState.offer2xObject"] = 4,
        ["StoreMenuState.offer3xObject"] = 4,
        ["StoreMenuState.valueForComboPack"] = 4,
        ["StoreMenuState.comboCoinValues"] = 2,
        ["StoreMenuState.comboGemsValues"] = 2,
        // The party bus's wheels: entries 0-4 and the bus's level, which reaches 5.
        ["CoinToGemConverter.partyBusWheel"] = 6,
        ["GoogleCloudSave.cloudPopUpGreyImages"] = 4,
        ["GoogleCloudSave.cloudPopUpBlueImages"] = 4,
        ["GoogleCloudSave.resetSyncRadioButton"] = 2,
        ["GoogleCloudSave.resetSyncConfirmButton"] = 2,
        // The appliances: one sprite or light position per upgrade level, 0 to 3 (the config's max_level, and the four
        // entries of SandwichKitchenManager's tables); six blenders (JuiceMaker's flavour constants 0 to 5) and three
        // sausage units (SausageMaker.CheckForStartAnim) with two roller frames.
        ["JuiceMaker.juiceMakers"] = 6,
        ["JuiceMaker.juicemakerbaseSprite"] = 4,
        ["JuiceMaker.juicemakerEmptySprite"] = 4,
        ["JuiceMaker.juicemakerFillSprite"] = 4,
        ["JuiceMakerClass.redLightPos"] = 4,
        ["JuiceMakerClass.greenLightPos"] = 4,
        ["BubbleTeaKitchenManager.blueberry_BlackberryJuiceSprite"] = 4,
        ["BubbleTeaKitchenManager.coconut_VanilaSpriteJuiceSprite"] = 4,
        ["BubbleTeaKitchenManager.strawberry_RaspberrySpriteJuiceSprite"] = 4,
        ["BubbleTeaKitchenManager.taro_LavenderSpriteJuiceSprite"] = 4,
        ["BubbleTeaKitchenManager.lime_MatchaSpriteJuiceSprite"] = 4,
        ["BubbleTeaKitchenManager.mango_PassionFruitSpriteJuiceSprite"] = 4,
        ["SausageMaker.sausageUnit"] = 3,
        ["SausageMaker.roller"] = 2,
        ["SausageMaker.sausageMakerSprite"] = 4,
        ["AlpineKitchenManager.sausageMakerSprite"] = 4,
        ["AlpineKitchenManager.sausageSprite"] = 4,
        ["SpecialItem1.specialItem1UpgradeSprites"] = 4,
        // The first special dish's pieces on the counter, as the second's.
        ["SpecialItem1.specialItem1SpriteRenderer"] = 8,
        ["PitchSystem.offerPackCoinValue"] = 2,
        ["PitchSystem.offerPackGemValue"] = 2,
        // Facebook Canvas payments: 6 coin and 6 gem packs.
        ["FacebookIAP.coinStartPos"] = 6,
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
