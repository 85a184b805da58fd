using System;
using UnityEngine;
using Xunit;

// The Cruise Royale screen of the city map: the party bus (coins in, a cooldown on the server clock, gems out) and
// the fortune wheel, through the MenuSystem, CoinToGemConverter and FortuneWheelManager of the map scene, with the
// party-bus sheet the sheet host serves (src/Resources/PartyBus_Sheet.json).
public class PartyBusAndWheelTests {
    static CoinToGemConverter Bus { get { return CoinToGemConverter.instance; } }

    // The map with the sheet loaded, for a player past the map's first onboarding, then the Cruise Royale screen.
    static void StartOnCruiseRoyale(int coins, bool firstTrip) {
        TestGame.Start();
        Global.isWelcomingOnBoardingDone = true;
        TestGame.Wait(5);
        Assert.Equal(6, SessionHandler.instance.serverDataConfigHandler.partyBusConfig.Length);
        GameManager.TC = coins;
        CoinToGemConverter.IsGoingFirstTime = firstTrip;
        Program.Run("tap MenuSystem OnClickCruiseRoyale");
        Assert.Equal(StateID.SlotMachineState, MenuSystem.instance.CurrentStateID);
    }

    // The server's clock moves on by the given hours (the session server's date of a later fetch).
    static void ServerClockForward(double hours) {
        SessionHandler.instance.currentTimeFromServer = SessionHandler.instance.currentTimeFromServer.AddHours(hours);
    }

    static void Trip() {
        Program.Run("tap CoinToGemConverter ConvertCoinsToGems");
        TestGame.Wait(2);
        ServerClockForward(Bus.cooldownDurationInHrs);
        TestGame.Wait(2);
        Program.Run("tap CoinToGemConverter ClaimCovertedGems");
        TestGame.Wait(2);
    }

    [Fact]
    public void ATripTakesTheCoinsAndAfterTheServerTimedCooldownTheClaimCreditsTheGemsOnce() {
        StartOnCruiseRoyale(5000, false);
        int gems = GameManager.TG;
        Assert.Equal("1000", Bus.coinValue.text);
        Assert.Equal("5", Bus.gemValue.text);

        Program.Run("tap CoinToGemConverter ConvertCoinsToGems");
        Assert.Equal(4000, GameManager.TC);
        Assert.True(CoinToGemConverter.IsCoolDownPeriodOn);
        Assert.Equal(SessionHandler.instance.currentTimeFromServer.AddHours(4), CoinToGemConverter.ConverterTimerEndTime, TimeSpan.FromSeconds(2));
        TestGame.Wait(2);
        Assert.StartsWith("3H:59M:5", Bus.cooldownTimer.text);
        Program.Run("tap CoinToGemConverter ClaimCovertedGems");
        Assert.Equal(gems, GameManager.TG);

        ServerClockForward(4);
        TestGame.Wait(2);
        Assert.False(CoinToGemConverter.IsCoolDownPeriodOn);
        Assert.True(CoinToGemConverter.CanClaimConvertedReward);
        Assert.Equal("0H:0M:0S", Bus.cooldownTimer.text);
        Program.Run("tap CoinToGemConverter ClaimCovertedGems");
        Assert.Equal(gems + 5, GameManager.TG);
        Program.Run("tap CoinToGemConverter ClaimCovertedGems");
        TestGame.Wait(2);
        Assert.Equal(gems + 5, GameManager.TG);
        Assert.Equal(4000, GameManager.TC);
        Assert.Equal(1, Global.noOfPartyBusRewared);
        Assert.Empty(Engine.Exceptions);
    }

    // The first trip costs nothing, whatever the player holds; a later one needs the level's coin cost.
    [Fact]
    public void TheFirstTripIsFreeAndALaterOneWithoutEnoughCoinsIsRefused() {
        StartOnCruiseRoyale(0, true);
        Assert.Equal("Free", Bus.coinValue.text);
        Program.Run("tap CoinToGemConverter ConvertCoinsToGems");
        Assert.Equal(0, GameManager.TC);
        Assert.True(CoinToGemConverter.IsCoolDownPeriodOn);
        Assert.False(CoinToGemConverter.IsGoingFirstTime);
        Assert.True(Global.IsPartyBusOnBoardingDone);
        TestGame.Wait(2);
        ServerClockForward(4);
        TestGame.Wait(2);
        Program.Run("tap CoinToGemConverter ClaimCovertedGems");
        TestGame.Wait(2);
        Assert.Equal("1000", Bus.coinValue.text);

        GameManager.TC = 999;
        Program.Run("tap CoinToGemConverter ConvertCoinsToGems");
        Assert.Equal(999, GameManager.TC);
        Assert.False(CoinToGemConverter.IsCoolDownPeriodOn);
        Assert.Equal("You don't have enough coins.", MainMenuState.instance.popupText.text);
        Assert.Equal(1, Global.noOfPartyBusFunded);
        Assert.Empty(Engine.Exceptions);
    }

    // Level 0's targetSession is 3: the third claim raises the bus to level 1, with that row's cost and payout.
    [Fact]
    public void TheBusLevelsUpAfterItsTargetNumberOfClaims() {
        StartOnCruiseRoyale(10000, false);
        int gems = GameManager.TG;
        Trip();
        Trip();
        Assert.Equal(0, Global.partyBusLevel);
        Trip();
        Assert.Equal(1, Global.partyBusLevel);
        Assert.Equal(gems + 15, GameManager.TG);
        Assert.Equal(7000, GameManager.TC);
        Assert.Equal("2000", Bus.coinValue.text);
        Assert.Equal("8", Bus.gemValue.text);
        Assert.Equal("6hrs", Bus.timerText.text);
        Assert.True(Bus.partyBusWheel[1].frontWheel.activeSelf);
        Assert.False(Bus.partyBusWheel[0].frontWheel.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // Where the spin stops: the wheel's angle for indexAngle, and the reward of that sector.
    static void AssertLandedAndPaid(int coins, int gems) {
        FortuneWheelManager wheel = MenuSystem.instance.GetComponent<SlotMachineState>().fortuneWheelManager;
        int sector = FortuneWheelManager.indexAngle;
        float expected = (360f - (sector - 1) * 360f / 28) % 360f;
        Assert.Equal(0f, Mathf.DeltaAngle(expected, wheel.Circle.transform.eulerAngles.z), 0.01f);
        int reward = sector == wheel.randomrewardPosition.giftSector ? 6 : (sector - 1) % 6;
        Assert.Equal(coins + wheel.slotMachine.rewardCoins[reward], GameManager.TC);
        Assert.Equal(gems + wheel.slotMachine.rewardGems[reward], GameManager.TG);
    }

    [Fact]
    public void AFreeSpinLandsOnASectorAndPaysThatSectorsReward() {
        StartOnCruiseRoyale(0, false);
        int coins = GameManager.TC, gems = GameManager.TG;
        Program.Run("tap AdManager ShowAdForFreeSpin");
        TestGame.Wait(3);
        Assert.Equal(coins, GameManager.TC);
        Assert.Equal(gems, GameManager.TG);
        TestGame.Wait(3);
        AssertLandedAndPaid(coins, gems);
        Assert.Contains("You earned", MenuSystem.instance.GetComponent<MainMenuState>().notificationText.text);
        Assert.Empty(Engine.Exceptions);
    }

    // A roll above the other rewards' chances is the gift: the wheel is aimed at the gift's sector, which moves a
    // second into the spin, and stops there.
    [Fact]
    public void AGiftRollStopsOnTheGiftsSectorWhereverItMovesAndPaysTheGift() {
        StartOnCruiseRoyale(0, false);
        SlotMachine slotMachine = AdManager.instance.slotMachineManagerScript;
        int coins = GameManager.TC, gems = GameManager.TG;
        slotMachine.SetComboType(99.5f);
        slotMachine.slotMachineState.fortuneWheelManager.TurnWheel();
        slotMachine.DoRoll();
        TestGame.Wait(5);
        Assert.Equal(slotMachine.slotMachineState.fortuneWheelManager.randomrewardPosition.giftSector, FortuneWheelManager.indexAngle);
        AssertLandedAndPaid(coins, gems);
        Assert.Equal(gems + 25, GameManager.TG);
        Assert.Empty(Engine.Exceptions);
    }

    // The back key closes the topmost open pop-up first (the error pop-up, then the text pop-up); with none open it
    // leaves for the map.
    [Fact]
    public void BackClosesTheOpenPopUpsOneAtATimeAndThenLeavesForTheMap() {
        StartOnCruiseRoyale(0, false);
        SlotMachineState state = MenuSystem.instance.GetComponent<SlotMachineState>();
        InAppPurchaseScript.instance.thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
        InAppPurchaseScript.instance.thanksGivingEvent.cyberMondayOfferPopUp.SetActive(false);
        Bus.errorPopUp.SetActive(true);
        state.textPopUp.SetActive(true);
        Program.Run("back");
        Assert.False(Bus.errorPopUp.activeSelf);
        Assert.True(state.textPopUp.activeSelf);
        Program.Run("back");
        Assert.False(state.textPopUp.activeSelf);
        Assert.Equal(StateID.SlotMachineState, MenuSystem.instance.CurrentStateID);
        Program.Run("back");
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.False(state.enabled);
        Assert.False(state.slotMachineUI.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OfflineTheCruiseRoyaleIsNotOpened() {
        TestGame.Start();
        TestGame.Wait(5);
        try {
            Application.internetReachability = NetworkReachability.NotReachable;
            Program.Run("tap MenuSystem OnClickCruiseRoyale");
            Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
            Assert.True(Bus.errorPopUp.activeSelf);
        } finally {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        Assert.Empty(Engine.Exceptions);
    }
}
