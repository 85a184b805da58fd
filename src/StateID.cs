/// <summary>
/// Names the menu and game states, from the main menu through to the career screen.
/// </summary>
public enum StateID
{
    MainMenuState,
    CitySelectionState,
    LevelSelectionState,
    UpgradeMenuState,
    ExteriorUpgradeState,
    StoreMenuState,
    AchievementState,
    SlotMachineState,
    InGameState,
    PauseMenuState,
    LevelResultState,
    CareerState
}
