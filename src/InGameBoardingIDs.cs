// Each id is also the index of its prompt in OnBoarding.inGameOnBoardingObjs; AchievementsState
// checks the missionTapHereMsg2 prompt as object 68.
public enum InGameBoardingIDs
{
    statsOnBoarding,
    tapHereForUpgrade,
    tapOnTheUpgradeBtn,
    tapHereForExteriorUpgrade,
    missionTapHereMsg1,
    achievementTapOnMissionBtn,
    takeATripOnCruiseRoyaleMsg,
    takeATripOnCruiseRoyaleMsg2,
    ranOutOfCheeseCakes,
    onceCheeseCakeMsgUI,
    youCanServeCheeseCakeUI,
    onceBruschettaMsgUI,
    youCanServeBruschettaUI,
    TapOnglass,
    WaitForLimeJuice,
    ItWillTakeAMoment,
    SausageIsNowReadyTapToCook,
    missionTapHereMsg2 = 68
}
