// The settings the start hands the game: the addresses of the servers (the stand-ins on 127.0.0.1 unless an environment
// variable names another) and the backend's app id and key. No key of a real service is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Settings {
    public static string Get(string name, string fallback) {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    // The sheet host: <url>/PartyBus_Sheet and <url>/Offer_Sheet answer the live-ops sheets.
    static string sheetUrl;

    /// <summary>Starts the server stand-ins, gives them the documents the game ships, and points the game at them.</summary>
    public static void Start() {
        // The device's locale: the game formats and parses dates with the current culture.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CurrentCulture =
            new System.Globalization.CultureInfo(Get("DEVICE_LOCALE", "en-US"));
        string server = GameServer.LocalGameServer.Start();
        string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
        var constant = new AssemblyCSharp.Constant();
        string storage = "storage/" + constant.dbName + "/" + constant.collectionName + "/";
        GameServer.LocalGameServer.Seed("services/index.php", Path.Combine(AppContext.BaseDirectory, "GameServer", "session.json"));
        GameServer.LocalGameServer.Seed(storage + constant.configDocId, Path.Combine(resources, "ServerData.json"));
        GameServer.LocalGameServer.Seed(storage + constant.adConfigDocId, Path.Combine(resources, "ServerDataForAd.json"));
        GameServer.LocalGameServer.Seed("sheets/PartyBus_Sheet", Path.Combine(resources, "PartyBus_Sheet.json"));
        GameServer.LocalGameServer.Seed("sheets/Offer_Sheet", Path.Combine(resources, "Offer_Sheet.json"));

        SessionHandler.serverTimeURL = Get("SESSION_SERVER_URL", server + "services/index.php");
        ServerDataHandler.configServerUrl = Get("CONFIG_SERVER_URL", server + "storage");
        // The device's network state (NotReachable: offline) and a play-test build (Flurry events go to Saved_data.csv).
        string reachability = Get("INTERNET_REACHABILITY", null);
        if (reachability != null) Application.internetReachability = Enum.Parse<NetworkReachability>(reachability);
        FlurryClass.playTesting = Get("FLURRY_PLAY_TESTING", "") == "1";
        sheetUrl = Get("CONFIG_SHEET_URL", server + "sheets").TrimEnd('/');

        // The rewarded-video placements as set on the ad network's dashboard: AdManager reads Free_Coins as coins,
        // Level_Earning_Booster and Exterior_Upgrade_Speedup as percents, Free_Spin and Capped_TV as cooldown minutes,
        // and Capped_TV's reward name ("Gem" or "Coins") as what the TV pays. The defaults are the code's own.
        SetDefault("IRONSOURCE_REWARD_AMOUNT_Free_Coins", "20");
        SetDefault("IRONSOURCE_REWARD_AMOUNT_Level_Earning_Booster", "30");
        SetDefault("IRONSOURCE_REWARD_AMOUNT_Exterior_Upgrade_Speedup", "50");
        SetDefault("IRONSOURCE_REWARD_AMOUNT_Free_Spin", "240");
        SetDefault("IRONSOURCE_REWARD_AMOUNT_Capped_TV", "240");
        SetDefault("IRONSOURCE_REWARD_NAME_Capped_TV", "Gem");

        // The prices the store's console gives every product the game configures (Purchaser's SKUs), in US dollars. They
        // are chosen: a coin or gem pack by its place in the store (coin_pack5 is the smallest coin pack, gem_pack5 comes
        // before gem_pack4), as the store screen's own fallback prices for the picnic packs have them; a mini store pack
        // by its number; the combo packs at the $49.99 that the store screen shows when it has no price.
        UnityEngine.Purchasing.FakeStore.CurrencyCode = "USD";
        var packPrices = new Dictionary<string, string[]> {
            ["coin"] = new[] { "", "1.99", "4.99", "9.99", "19.99", "0.99", "99.99" },
            ["gem"] = new[] { "", "0.99", "1.99", "4.99", "19.99", "9.99", "99.99" },
        };
        foreach (var sku in typeof(CompleteProject.Purchaser).GetFields().Where(f => f.IsLiteral).Select(f => (string)f.GetValue(null))) {
            Match pack = Regex.Match(sku, @"(coin|gem)_pack(\d)"), miniStore = Regex.Match(sku, @"cms_(\d+)");
            UnityEngine.Purchasing.FakeStore.LocalizedPrices[sku] = "$" + (pack.Success ? packPrices[pack.Groups[1].Value][int.Parse(pack.Groups[2].Value)]
                : miniStore.Success ? (int.Parse(miniStore.Groups[1].Value) - 1) + ".99" : "49.99");
        }
    }

    static void SetDefault(string name, string fallback) {
        Environment.SetEnvironmentVariable(name, Get(name, fallback));
    }

    static PayerType PicnicPacks(PackRequested coinPack, PackRequested gemPack, string[] skus, int[] values, int[] percents) {
        return new PayerType {
            offerPack = new[] { coinPack, gemPack }, offerPercent = new int[2],
            offerPackInStoreOnly = new PackRequested[4], storeOnlyOfferPercent = percents, storeOnlyOfferValue = values, sku_offer = skus,
        };
    }

    /// <summary>Sets what the scene would hold in the Inspector for a component the start builds.</summary>
    public static void Apply(Component component) {
        if (component is Miveria.PBManager pb) {
            pb.app_id = Get("MIVERIA_APP_ID", "local-app");
            pb.secret_key = Get("MIVERIA_SECRET_KEY", "local-secret");
        }
        // The breakfast sausage on the food warmer, whose time its StorageTimer keeps (mission 8).
        if (component is IngredientDetails item && item.GetComponent<StorageTimer>() != null) item.ID = 55;
        if (component is SeasonalEventManager seasonal) {
            // The seasonal event's dates as the Inspector holds them (month/day/year); the defaults are the code's own.
            seasonal.announcementStartDate = Get("SEASONAL_EVENT_ANNOUNCEMENT_DATE", seasonal.announcementStartDate);
            seasonal.eventStartDate = Get("SEASONAL_EVENT_START_DATE", seasonal.eventStartDate);
            seasonal.eventEndDate = Get("SEASONAL_EVENT_END_DATE", seasonal.eventEndDate);
        }
        if (component is SessionHandler session) {
            // The ServerDataConfigHandler asset, which holds the addresses of the sheets.
            session.serverDataConfigHandler = ScriptableObject.CreateInstance<ServerDataConfigHandler>();
            session.serverDataConfigHandler.partyBusConfigSheetUrl = sheetUrl + "/PartyBus_Sheet";
            session.serverDataConfigHandler.offerConfigSheetUrl = sheetUrl + "/Offer_Sheet";
        }
        if (component is GoogleCloudSave cloudSave) {
            // The Splash popups of the cloud save, hidden until the game shows them. The conflict popup has a panel for the
            // device's data and one for the cloud's.
            cloudSave.resetSyncPopUp = PopUp("resetSyncPopUp", "SplashCanvas");
            cloudSave.mobileData = ConflictPanel(cloudSave.resetSyncPopUp, "mobile");
            cloudSave.cloudData = ConflictPanel(cloudSave.resetSyncPopUp, "cloud");
            cloudSave.cloudConfirmationPopUp = PopUp("cloudConfirmationPopUp", "SplashCanvas");
            cloudSave.cloudConfirmationPopUpText = Child<UnityEngine.UI.Text>(cloudSave.cloudConfirmationPopUp, "cloudConfirmationPopUpText");
            cloudSave.syncSuccesPopUp = PopUp("syncSuccesPopUp", "SplashCanvas");
            cloudSave.resetSyncSuccessPopUp = PopUp("resetSyncSuccessPopUp", "SplashCanvas");
        }
        if (component is ServerDataHandler splash) {
            splash.errorPopUp = PopUp("errorPopUp", "SplashCanvas");
        }
        // Popups that the scene holds hidden until the code shows them; the store's back key waits while any of them shows.
        if (component is MenuSystem menuSystem) {
            menuSystem.dataSyncInProgressPopUp = PopUp("dataSyncInProgressPopUp", "dataSyncInProgressPopUpCanvas");
            menuSystem.resetSyncPopUp = PopUp("resetSyncPopUp", "resetSyncPopUpCanvas");
            menuSystem.mobileData = ConflictPanel(menuSystem.resetSyncPopUp, "mobile");
            menuSystem.cloudData = ConflictPanel(menuSystem.resetSyncPopUp, "cloud");
        }
        // The daily reward popup with its texts, hidden until a reward is due (the collected reward's last coin closes it).
        if (component is DailyRewardSystem dailyReward) {
            dailyReward.dailyRewardPopUp = PopUp("dailyRewardPopUp", "dailyRewardPopUpCanvas");
            dailyReward.dayText = Child<UnityEngine.UI.Text>(dailyReward.dailyRewardPopUp, "dayText");
            dailyReward.rewardCoinText = Child<UnityEngine.UI.Text>(dailyReward.dailyRewardPopUp, "rewardCoinText");
            dailyReward.rewardGemText = Child<UnityEngine.UI.Text>(dailyReward.dailyRewardPopUp, "rewardGemText");
        }
        // The level-up screens and the shared popups, each with its texts, and the missions screen's gift box and its help.
        if (component is MainMenuState mainMenu) {
            mainMenu.playerLevelUpScreen = PopUp("playerLevelUpScreen", "playerLevelUpScreenCanvas");
            mainMenu.playerLevelUpText = Child<UnityEngine.UI.Text>(mainMenu.playerLevelUpScreen, "playerLevelUpText");
            mainMenu.newCityUnlockLevelUpScreen = PopUp("newCityUnlockLevelUpScreen", "newCityUnlockLevelUpScreenCanvas");
            mainMenu.newCityUnlockLevelText = Child<UnityEngine.UI.Text>(mainMenu.newCityUnlockLevelUpScreen, "newCityUnlockLevelText");
            mainMenu.newCityUnlockNameText = Child<UnityEngine.UI.Text>(mainMenu.newCityUnlockLevelUpScreen, "newCityUnlockNameText");
            mainMenu.notificationPopUp = PopUp("notificationPopUp", "notificationPopUpCanvas");
            mainMenu.notificationTitleText = Child<UnityEngine.UI.Text>(mainMenu.notificationPopUp, "notificationTitleText");
            mainMenu.notificationText = Child<UnityEngine.UI.Text>(mainMenu.notificationPopUp, "notificationText");
            mainMenu.textPopUp = PopUp("textPopUp", "textPopUpCanvas");
            mainMenu.popupText = Child<UnityEngine.UI.Text>(mainMenu.textPopUp, "popupText");
        }
        if (component is AchievementsState achievements) {
            achievements.giftBoxAnimation = PopUp("giftBoxAnimation", "giftBoxAnimationCanvas");
            achievements.giftBoxHelpPopup = PopUp("giftBoxHelpPopup", "giftBoxHelpPopupCanvas");
        }
        if (component is ThanksGivingEvent thanksGivingEvent) {
            // The loading screen has a Canvas of its own (the fortune wheel re-layers it).
            thanksGivingEvent.loadingScreen = PopUp("loadingScreen", "loadingScreenCanvas");
            thanksGivingEvent.loadingScreen.AddComponent<Canvas>();
        }
        if (component is StoreMenuState storeMenu) {
            // The free packs' rewards (0 Facebook login, 1 invite, 3 page like, 4 Twitter follow; 2 and 5 pay no currency)
            // as the Inspector holds them: the amounts are chosen.
            storeMenu.freePackCoinValues = new[] { 500, 250, 0, 300, 300, 0 };
            storeMenu.freePackGemValues = new[] { 5, 2, 0, 3, 3, 0 };
            storeMenu.invitePopUp = PopUp("invitePopUp", "invitePopUpCanvas");
        }
        // The flying coin and gold prefabs: a MoveCollectable at the speed its own comment names (4) on a Rigidbody2D.
        if (component is GenerateCollectableCoins collectables) {
            collectables.coinObj = Collectable("coinObj");
            collectables.goldObj = Collectable("goldObj");
        }
        // The seasonal event's art (blank sprites named as its art bundle names them) and the screens that it reskins, each
        // with a piece that shows its normal art on an Image and names its event sprite in a SpriteBundle. The announcement
        // button holds its timer in its first child's first child.
        if (component is BundleScript bundle) {
            var eventSprites = new List<Sprite>();
            bundle.AccouncementButtonPrefab = new GameObject("AccouncementButtonPrefab");
            Child<Transform>(Child<Transform>(bundle.AccouncementButtonPrefab, "announcementTimerParent").gameObject, "announcementTimer");
            EventPiece(bundle.AccouncementButtonPrefab, eventSprites);
            bundle.cityEventFestivalPrefab = EventPiece(new GameObject("cityEventFestivalPrefab"), eventSprites);
            bundle.cityEventLevelSelectionPrefab = EventPiece(new GameObject("cityEventLevelSelectionPrefab"), eventSprites);
            bundle.curseHasBeenLiftedPrefab = EventPiece(new GameObject("curseHasBeenLiftedPrefab"), eventSprites);
            bundle.halloweenStreetPopupPrefab = EventPiece(new GameObject("halloweenStreetPopupPrefab"), eventSprites);
            bundle.tillNextTimePopupPrefab = EventPiece(new GameObject("tillNextTimePopupPrefab"), eventSprites);
            bundle.commingSoonPopupPrefab = EventPiece(new GameObject("commingSoonPopupPrefab"), eventSprites);
            bundle.HalloweenStatsScreenPrefab = EventPiece(new GameObject("HalloweenStatsScreenPrefab"), eventSprites);
            bundle.seasonalEventSprites = eventSprites.ToArray();
        }
        // The store's IAP screen is the object that carries IAPMenuUIElements (StoreMenuState.Awake takes it from there).
        if (component is IAPMenuUIElements) {
            StoreMenuState store = UnityEngine.Object.FindObjectOfType<StoreMenuState>();
            if (store != null) store.iapScreen = component.gameObject;
        }
        // The Canvas product names that FacebookIAP.CheckCallBack credits: coinpack1..6 and gempack1..6, as its opengraph pages.
        if (component is FacebookIAP facebookIAP) {
            facebookIAP.coinPackName = new[] { "coinpack1", "coinpack2", "coinpack3", "coinpack4", "coinpack5", "coinpack6" };
            facebookIAP.gemPackname = new[] { "gempack1", "gempack2", "gempack3", "gempack4", "gempack5", "gempack6" };
        }
        // The Chinese New Year (picnic) offer days: 12 (IAPMenuUIElements.SetEventUI shows days 0 to 11), row 0 for payers and
        // row 1 for non-payers, each with the popup's coin and gem pack (coin pack 5 for payers, 3 for non-payers, as
        // ChineseNewYearEvent.GetOfferID maps them) and selling the four store-only picnic packs with the SKUs, base
        // amounts and percents that IAPMenuUIElements.ItemPurchaseEventTriggered and
        // InAppPurchaseScript.UpdateCoinsAndGoldAfterAnim give them.
        if (component is ChineseNewYearEvent chineseNewYearEvent) {
            chineseNewYearEvent.offerDay = new OfferDay[12];
            for (int day = 0; day < chineseNewYearEvent.offerDay.Length; day++) {
                chineseNewYearEvent.offerDay[day] = new OfferDay { payerType = new[] {
                    PicnicPacks(PackRequested.chineseOffer_coinPack5, PackRequested.chineseOffer_gemPack5, new[] { "coin_pack4_pu_picnic_offer", "gem_pack4_pu_picnic_offer", "coin_pack6_pu_picnic_offer", "gem_pack6_pu_picnic_offer" },
                        new[] { 100000, 300, 1000000, 5000 }, new[] { 200, 200, 300, 300 }),
                    PicnicPacks(PackRequested.chineseOffer_coinPack3, PackRequested.chineseOffer_gemPack3, new[] { "coin_pack2_npu_picnic_offer", "gem_pack3_npu_picnic_offer", "coin_pack3_npu_picnic_offer", "gem_pack5_npu_picnic_offer" },
                        new[] { 15000, 60, 35000, 125 }, new[] { 200, 200, 200, 200 }),
                } };
            }
        }
    }

    // A popup the scene holds hidden on its canvas (the Splash scene's popups share one), which goes with the scene.
    static GameObject PopUp(string name, string canvas) {
        var popUp = new GameObject(name);
        popUp.transform.SetParent((GameObject.Find(canvas) ?? new GameObject(canvas)).transform, false);
        popUp.SetActive(false);
        return popUp;
    }

    static GameObject Collectable(string name) {
        GameObject prefab = Resources.Load<GameObject>(name);
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<MoveCollectable>().speed = 4f;
        return prefab;
    }

    static GameObject EventPiece(GameObject screen, List<Sprite> eventSprites) {
        var piece = Child<UnityEngine.UI.Image>(screen, screen.name + "Art");
        piece.sprite = Resources.Load<Sprite>(screen.name + "Art");
        piece.gameObject.AddComponent<SpriteBundle>().spriteName = screen.name + "EventArt";
        eventSprites.Add(Resources.Load<Sprite>(screen.name + "EventArt"));
        return screen;
    }

    static T Child<T>(GameObject parent, string name) where T : Component {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child.AddComponent<T>();
    }

    static ResetData ConflictPanel(GameObject popUp, string side) {
        var panel = Child<ResetData>(popUp, side + "Data");
        panel.xp = Child<UnityEngine.UI.Text>(panel.gameObject, side + "XP");
        panel.coins = Child<UnityEngine.UI.Text>(panel.gameObject, side + "Coins");
        panel.gems = Child<UnityEngine.UI.Text>(panel.gameObject, side + "Gems");
        return panel;
    }
}