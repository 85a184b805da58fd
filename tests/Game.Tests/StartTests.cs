using UnityEngine;
using Xunit;

public class StartTests {
    [Fact]
    public void StartBuildsSplashAndRunsFramesWithoutException() {
        TestGame.Start();
        TestGame.Wait(1);
        Assert.Equal("Splash", Engine.ActiveScene);
        Assert.Empty(Engine.Exceptions);
    }
}
