/*
 * Starts a new game and checks that, within five seconds, it goes from the Splash scene to the
 * main menu's city selection showing Pasta Street, with no exceptions.
 */
using UnityEngine;
using Xunit;

public class StartTests {
    [Fact]
    public void StartGoesFromSplashToTheCityMapWithoutException() {
        TestGame.Start();
        Assert.Equal("Splash", Engine.ActiveScene);
        TestGame.Wait(5);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Contains("nameText: Pasta Street", Program.Run("show"));
        Assert.Empty(Engine.Exceptions);
    }
}
