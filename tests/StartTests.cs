using Host;
using UnityEngine;
using Xunit;

/// <summary>The start chain: the splash shows only at the first start of the game.</summary>
public class StartTests
{
    [Fact]
    public void ReturningFromARaceSkipsTheSplashToTheConfigureScreen()
    {
        Play.Start();
        Play.ToRace();
        Play.Do("wait 1", "click Stop_Button", "click Stop_back_Button", "wait 1");
        Assert.Equal("HomePage", Engine.LoadedLevel);
        Assert.Null(Player.Active("Splash"));
        Assert.Equal(SceneMode.ConfigureMode, Config.currentMode);
    }
}
