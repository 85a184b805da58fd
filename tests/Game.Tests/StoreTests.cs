using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The store, in-app purchases, offers and free rewards. The billing stand-in answers every
// purchase unpaid; a test that needs a paid one sets FakeStore.PayForTests for that purchase only.
public class StoreTests : IDisposable {
    // What these tests switch on in the game's statics and the SDK stand-ins goes back to a new run's state.
    public void Dispose() {
        InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;
        ChineseNewYearEvent.isEventPopupShown = false;
        Facebook.Unity.FB.LogOut();
    }

    // A returning player: the first start takes the welcome step of the city map (its play tap), then the save gets
    // the player's level and flags and the session server its switches, and the game starts again on them.
    static void StartReturningPlayer(int level = 1, Action<JsonObject> session = null, Action prefs = null) {
        // A new player, not logged in to Facebook.
        Facebook.Unity.FB.LogOut();
        // The store's jobs don't use the cloud save: the session server keeps the backend out of both starts.
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
        string sessionFile = Path.Combine(Path.GetDirectoryName(dir), "server-data", "gameserver", "session.json");
        Directory.CreateDirectory(Path.GetDirectoryName(sessionFile));
        JsonObject shipped = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameServer", "session.json"))).AsObject();
        shipped["android_skipMaintenance"] = "true";
        File.WriteAllText(sessionFile, shipped.ToJsonString());
        TestGame.StartIn(dir);
        // The offer sheet's address, as ServerDataConfigHandler holds it, so the first start caches the sheet and the
        // next one reads it on the Splash scene.
        SessionHandler.instance.serverDataConfigHandler.offerConfigSheetUrl = GameServer.LocalGameServer.Url + "sheets/Offer_Sheet";
        TestGame.Wait(5);
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        Global.loadLevelSelectionScreen = false;
        PlayerExperience.PL = level;
        if (prefs != null) prefs();
        PlayerPrefs.Save();
        if (session != null) {
            string file = Path.Combine(GameServer.LocalGameServer.Root, "session.json");
            JsonObject answer = JsonNode.Parse(File.ReadAllText(file)).AsObject();
            session(answer);
            File.WriteAllText(file, answer.ToJsonString());
        }
        // A new run of the app.
        TestGame.StartIn(dir);
        TestGame.Wait(5);
    }

    // The Chinese New Year event switched on by the session server, from `start` to `end` days from now.
    static Action<JsonObject> ChineseNewYear(double start, double end) {
        return session => {
            session["isChineseNewYearEnabledOnServer_android"] = "true";
            session["android_OfferStartDate"] = Days(start);
            session["android_OfferEndDate"] = Days(end);
        };
    }

    // A date as the session server sends it (month/day/year), some days from now.
    static string Days(double days) {
        return DateTime.UtcNow.AddDays(days).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
    }

    static void Paid(string tap) {
        FakeStore.PayForTests = true;
        try { Assert.Null(Program.Run(tap)); TestGame.Wait(3); }
        finally { FakeStore.PayForTests = false; }
    }

    static StoreMenuState Store { get { return MenuSystem.instance.GetComponent<StoreMenuState>(); } }
    static IAPMenuUIElements StoreScreen { get { return InAppPurchaseScript.instance.iAPMenuUIElements; } }
    static bool Loading { get { return InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.activeSelf; } }

    static void OpenStore(int tab) {
        Assert.Null(Program.Run("tap MenuSystem OnClickStoreState"));
        Assert.Null(Program.Run("tap MenuSystem OnClickChooseInApp " + tab));
        TestGame.Wait(1);
    }

    // ------------------------------------------------------------------ coin and gem packs

    [Theory]
    [InlineData(0, "PurchaseCoinItem 1", 2500, 0, "1.99")]
    [InlineData(1, "PurchaseGemItem 2", 0, 60, "4.99")]
    public void PaidPackIsCreditedOnceAfterItsFlight(int tab, string purchase, int coins, int gems, string price) {
        StartReturningPlayer();
        OpenStore(tab);
        int tc = GameManager.TC, tg = GameManager.TG;

        Paid("tap InAppPurchaseScript " + purchase);
        TestGame.Wait(2);

        Assert.Equal(tc + coins, GameManager.TC);
        Assert.Equal(tg + gems, GameManager.TG);
        Assert.Equal(1, Global.noOfPurchasesDone);
        Assert.Equal(TypeOfPayer.Payer, InAppPurchaseScript.typeOfPayer);
        Assert.Equal("StoreScreenIAPProcess_Success", Param2.ReturnStatus);
        Assert.False(Loading);
        // The verified purchase is added to the monetised totals (VerificationInfoDelegate, AddCoinOrGems).
        Assert.Equal(coins, Global.monetizedGCCollection);
        Assert.Equal(gems, Global.monetizedPCCollection);
        // Purchase tracking has the store's price and currency.
        Assert.Equal(price, Global.IAPPrice);
        Assert.Equal("USD", Global.IAPCurrencyCode);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData("InAppPurchaseScript PurchaseCoinItem 1")]
    [InlineData("InAppPurchaseScript PurchaseGemItem 2")]
    [InlineData("IAPMenuUIElements PurchaseOffer combo_pack_npu_starter_offer")]
    [InlineData("MiniStoreScript OnPurchase 0")]
    public void UnpaidPurchaseEndsInTheFailurePathAndCreditsNothing(string purchase) {
        StartReturningPlayer(3);
        OpenStore(3);
        Program.Run("tap MiniStoreScript DisplayMiniStore");
        int tc = GameManager.TC, tg = GameManager.TG;

        Assert.Null(Program.Run("tap " + purchase));
        TestGame.Wait(3);

        Assert.Equal("StoreScreenIAPProcess_Failed_ErrorCode_0_UserCancelled", Param2.ReturnStatus);
        Assert.False(Loading);
        // No purchase is left waiting, so no "store is not responding" popup follows.
        Assert.False(InAppPurchaseScript.instance.isOperationTimerStart);
        Assert.False(StoreScreen.isOperationTimerStart);
        Assert.Equal(tc, GameManager.TC);
        Assert.Equal(tg, GameManager.TG);
        Assert.Equal(0, Global.noOfPurchasesDone);
        Assert.Equal(TypeOfPayer.NonPayer, InAppPurchaseScript.typeOfPayer);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ special offers

    [Fact]
    public void StarterOfferFromTheOfferTabCreditsItsBonusOnce() {
        StartReturningPlayer(3);
        OpenStore(3);
        Assert.Equal(new[] { "combo_pack_npu_starter_offer" }, StoreScreen.offerStackList.Select(s => s.sku));

        Paid("tap IAPMenuUIElements PurchaseOffer combo_pack_npu_starter_offer");
        TestGame.Wait(2);

        // 5000 coins and 50 gems at 200%.
        Assert.Equal(10000, GameManager.TC);
        Assert.Equal(10 + 100, GameManager.TG);
        Assert.Equal(1, Global.noOfPurchasesDone);
        Assert.True(ServerDataConfigHandler.IsStarterPackExpired);
        Assert.Contains("10000 coins", MainMenuState.instance.notificationText.text);
        Assert.False(Loading);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PayerPeriodicOfferIsCreditedOnceAndClosesThePurchase() {
        StartReturningPlayer(3, session => session["currentOfferTriggerDate"] = Days(-1), () => Global.noOfPurchasesDone = 1);
        OpenStore(3);
        Assert.Equal(new[] { "combo_pack_pu_fortnightly_offer1", "combo_pack_pu_fortnightly_offer2", "combo_pack_pu_fortnightly_offer3" },
            StoreScreen.offerStackList.Select(s => s.sku));
        int tc = GameManager.TC, tg = GameManager.TG;

        Paid("tap IAPMenuUIElements PurchaseOffer combo_pack_pu_fortnightly_offer1");
        TestGame.Wait(2);

        // 18000 coins and 180 gems at 200%, counted as one purchase.
        Assert.Equal(tc + 36000, GameManager.TC);
        Assert.Equal(tg + 360, GameManager.TG);
        Assert.Equal(2, Global.noOfPurchasesDone);
        Assert.False(Loading);
        Assert.False(StoreScreen.isOperationTimerStart);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ mini store

    [Theory]
    [InlineData(0, 7500, 30)]
    [InlineData(1, 20000, 70)]
    public void MiniStorePackIsCreditedAndTheMiniStoreCloses(int pack, int coins, int gems) {
        StartReturningPlayer();
        Assert.Null(Program.Run("tap MiniStoreScript DisplayMiniStore"));
        Assert.True(MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf);
        int tc = GameManager.TC, tg = GameManager.TG;

        Paid("tap MiniStoreScript OnPurchase " + pack);

        Assert.Equal(tc + coins, GameManager.TC);
        Assert.Equal(tg + gems, GameManager.TG);
        Assert.Equal(1, Global.noOfPurchasesDone);
        Assert.False(MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(MiniStoreScript.isMiniStorePackPurchased);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ Chinese New Year offer

    [Fact]
    public void ChineseNewYearOfferPopsUpOnTheCityMapDuringTheEvent() {
        StartReturningPlayer(3, ChineseNewYear(-1.5, 3), () => ServerDataConfigHandler.IsStarterPackExpired = true);

        Assert.True(ChineseNewYearEvent.IsChineseEventOfferShownOnce);
        Assert.True(ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf);
        Assert.Equal(1, ChineseNewYearEvent.instance.GetOfferDay());
        // Three days to the end of the event, by the server's clock.
        Assert.Matches("^(2d:23h|3d:0h):", ChineseNewYearEvent.instance.popupTimer.text);
        // The store sells the non-payer picnic packs of the day.
        Assert.Equal(new[] { "coin_pack2_npu_picnic_offer", "gem_pack3_npu_picnic_offer", "coin_pack3_npu_picnic_offer", "gem_pack5_npu_picnic_offer" },
            StoreScreen.offerStackList.Select(s => s.sku));
        // The popup shows the non-payers' pack at the store's price of its slot, and its buy button asks the store for it.
        Assert.Equal("70,000", ChineseNewYearEvent.instance.chineseOfferPackCoinValue.text);
        Assert.Equal("$1.99", StoreScreen.priceLabel[2].text);
        Assert.Equal("$1.99", ChineseNewYearEvent.instance.chineseOfferPackCoinPrice.text);
        Assert.Null(Program.Run("tap ChineseNewYearEvent PurchaseCoinItem"));
        TestGame.Wait(3);
        Assert.Equal("StoreScreenIAPProcess_Failed_ErrorCode_0_UserCancelled", Param2.ReturnStatus);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(3, false)]
    public void NoChineseNewYearOfferBelowLevelThreeOrBeforeTheStarterPackEnds(int level, bool starterPackExpired) {
        StartReturningPlayer(level, ChineseNewYear(-1.5, 3), () => {
            ServerDataConfigHandler.IsStarterPackExpired = starterPackExpired;
            // The starter pack began an hour ago (game time runs ahead of the clock here, so the next start's server
            // date would otherwise come before the start time kept from this one).
            ServerDataConfigHandler.StarterPackStartTime = SessionHandler.instance.currentTimeFromServer.AddHours(-1).ToString();
        });

        Assert.Equal(-1, ChineseNewYearEvent.instance.GetOfferDay());
        Assert.False(ChineseNewYearEvent.IsChineseEventOfferShownOnce);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void EventOverPopUpShowsAfterTheEventToAPlayerWhoSawTheOffer(bool sawOffer, bool shown) {
        StartReturningPlayer(3, ChineseNewYear(-10, -1), () => {
            ServerDataConfigHandler.IsStarterPackExpired = true;
            ChineseNewYearEvent.IsChineseEventOfferShownOnce = sawOffer;
        });

        Assert.Equal(-1, ChineseNewYearEvent.instance.GetOfferDay());
        Assert.Equal(shown, ChineseNewYearEvent.ChineseOfferEventOverPopupShown);

        Assert.Null(Program.Run("tap ChineseNewYearEvent DisableEventOverPopUp"));
        Assert.False(ChineseNewYearEvent.instance.chineseOfferEventEndPopup.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PicnicPackFromTheEventGridIsCreditedOnceWhenItsCoinsLand() {
        StartReturningPlayer(3, ChineseNewYear(-1.5, 3), () => ServerDataConfigHandler.IsStarterPackExpired = true);
        Program.Run("tap ChineseNewYearEvent DisableChineseOfferPopUp true");
        OpenStore(3);
        // The event packs count down to the end of the event, at the store's price.
        Assert.Matches("^(2d:23h|3d:0h):", StoreScreen.offerStackList[0].timerText.text);
        Assert.Equal("$4.99", StoreScreen.offerStackList[0].buyPrice.text);
        int tc = GameManager.TC, tg = GameManager.TG;

        Paid("tap IAPMenuUIElements PurchaseOffer coin_pack2_npu_picnic_offer");

        // The event pack's own name is the pack its coins credit when they reach the HUD.
        Assert.Equal(PackRequested.coin_pack2_npu_picnic_offer, InAppPurchaseScript.instance.packRequested);
        Assert.Equal("45000", Global.gcSourced);
        // The coins fly from the pack, high on the store screen, to the HUD.
        TestGame.Wait(15);
        Assert.Equal(tc + 30000, GameManager.TC);
        Assert.Equal(tg, GameManager.TG);
        Assert.False(InAppPurchaseScript.instance.isInApp);
        Assert.Equal(1, Global.noOfPurchasesDone);
        Assert.False(Loading);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ Facebook Canvas payments

    [Fact]
    public void FacebookCanvasPackIsCreditedOnlyWhenPaid() {
        StartReturningPlayer();
        int tc = GameManager.TC, tg = GameManager.TG;

        Assert.Null(Program.Run("tap FacebookIAP PurchaseGemPack 2"));
        TestGame.Wait(3);
        Assert.Equal(tg, GameManager.TG);

        Paid("tap FacebookIAP PurchaseGemPack 2");
        TestGame.Wait(2);

        Assert.Equal(tc, GameManager.TC);
        Assert.Equal(tg + 60, GameManager.TG);
        Assert.Equal("StoreScreenIAPProcess_Success", Param2.ReturnStatus);
        Assert.False(FacebookIAP.instance.isInApp);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ the store and its tabs

    [Fact]
    public void StoreOpensOnItsTabsAndClosesBackToTheCityMap() {
        StartReturningPlayer();

        OpenStore(1);
        Assert.Equal(StateID.StoreMenuState, MenuSystem.instance.CurrentStateID);
        Assert.True(Store.iapScreen.activeSelf);
        Assert.True(Store.gemPackMenu.activeSelf);
        Assert.False(Store.coinPackMenu.activeSelf);
        Assert.Equal("PCTab", Global.newScreenTab);
        Assert.Equal("10", StoreScreen.gemValueText[0].text);
        Assert.Equal("2,500", StoreScreen.coinValueText[1].text);
        Assert.Equal("$0.99", StoreScreen.priceLabel[7].text);

        Assert.Null(Program.Run("tap MenuSystem OnClickChooseInApp 2"));
        Assert.True(Store.freePackMenu.activeSelf);
        Assert.False(Store.gemPackMenu.activeSelf);

        // One back leaves the store.
        Assert.Null(Program.Run("back"));
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.False(Store.iapScreen.activeSelf);
        Assert.False(Store.enabled);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void StoreStaysClosedDuringTheWelcomeOnboarding() {
        Global.loadLevelSelectionScreen = false;
        TestGame.Start();
        TestGame.Wait(5);

        Assert.Null(Program.Run("tap MenuSystem OnClickStoreState"));

        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BackClosesTheInvitePopUpBeforeTheStore() {
        StartReturningPlayer();
        OpenStore(2);
        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 1"));
        TestGame.Wait(1);
        Assert.True(Store.invitePopUp.activeSelf);

        Program.Run("back");
        Assert.False(Store.invitePopUp.activeSelf);
        Assert.Equal(StateID.StoreMenuState, MenuSystem.instance.CurrentStateID);

        Program.Run("back");
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OfferTimersCountDownOnTheTabsAndTheOfferPacks() {
        StartReturningPlayer(3);
        OpenStore(3);
        TestGame.Wait(1);

        // The starter pack runs 3 days from its first showing, the tab offer 96 hours.
        Assert.Matches("^(2d:23h|3d:0h):", StoreScreen.offerStackList[0].timerText.text);
        Assert.StartsWith("3d:23h:", StoreScreen.iapCoinTabTimerText.text);
        Assert.Empty(Engine.Exceptions);
    }

    // ------------------------------------------------------------------ the Free tab

    [Fact]
    public void LikingTheFacebookPagePaysOnceAfterTheLogin() {
        StartReturningPlayer();
        OpenStore(2);
        int tc = GameManager.TC, tg = GameManager.TG;

        // Not logged in: the tap logs in to Facebook and pays nothing.
        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 3"));
        TestGame.Wait(2);
        Assert.True(Facebook.Unity.FB.IsLoggedIn);
        Assert.False(StoreMenuState.isFBPageLiked);
        Assert.Equal(tc, GameManager.TC);

        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 3"));
        TestGame.Wait(1);
        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 3"));
        TestGame.Wait(1);

        Assert.Equal(tc + 300, GameManager.TC);
        Assert.Equal(tg + 3, GameManager.TG);
        Assert.True(StoreMenuState.isFBPageLiked);
        Assert.True(Global.isEarnedFromStoreFreeSection);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TwitterFollowPaysOnce() {
        StartReturningPlayer();
        OpenStore(2);
        int tc = GameManager.TC, tg = GameManager.TG;

        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 4"));
        TestGame.Wait(1);
        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 4"));
        TestGame.Wait(1);

        Assert.Equal(tc + 300, GameManager.TC);
        Assert.Equal(tg + 3, GameManager.TG);
        Assert.True(StoreMenuState.isTwitterFollowed);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FacebookLoginRewardIsPaidOnce() {
        StartReturningPlayer();
        OpenStore(2);
        int tc = GameManager.TC, tg = GameManager.TG;

        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 0"));
        TestGame.Wait(2);
        Assert.Null(Program.Run("tap MenuSystem OnStoreClose"));
        TestGame.Wait(1);
        OpenStore(2);
        Assert.Null(Program.Run("tap MenuSystem OnStoreClose"));
        TestGame.Wait(1);

        Assert.Equal(tc + 500, GameManager.TC);
        Assert.Equal(tg + 5, GameManager.TG);
        Assert.True(FacebookManager.launchedOnce);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GooglePlaySignInTicksItsFreePackWithoutCurrency() {
        StartReturningPlayer();
        OpenStore(2);
        int tc = GameManager.TC, tg = GameManager.TG;

        Assert.Null(Program.Run("tap MenuSystem FreeRewardSelector 5"));
        TestGame.Wait(1);

        Assert.True(Social.localUser.authenticated);
        Assert.True(Global.isGoogleplayLoggedinOnceFreenCoin);
        Assert.True(Store.freePacks[5].freePackTaskTick.activeSelf);
        Assert.Equal(tc, GameManager.TC);
        Assert.Equal(tg, GameManager.TG);
        Assert.Empty(Engine.Exceptions);
    }
}
