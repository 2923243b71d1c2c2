using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The start: splash, home page, loading a race, ranking panel.</summary>
public class StartTests
{
    [Fact]
    public void StartShowsTheSplashOnceThenTheHomePage()
    {
        Play.Start();
        Play.Do("wait 1");
        Assert.StartsWith("Loading", Play.Label("Splash/Label"));
        Assert.Equal(SceneMode.LogoMode, Config.currentMode);
        Play.Do("wait 3");
        Assert.Equal(SceneMode.HomePageMode, Config.currentMode);
        Assert.Null(Player.Active("Splash"));
        Assert.Contains("UI Root/bounty/Label: 0", Player.Screen());
    }

    [Fact]
    public void ARaceLoadsThroughTheLoadingSceneAndReturnsWithoutSplash()
    {
        Play.Start();
        Play.Do("wait 4", "click Start_Button", "wait 1", "click Configure_Go_Button");
        Assert.Equal("Loading", Engine.LoadedLevel);
        Play.Do("wait 0.02");
        Assert.Equal("Scene1", LoadingUI.wait.SceneName);
        Assert.Equal("Scene1", Engine.LoadedLevel);
        Play.Do("wait 0.1", "click GoBtn", "wait 3");
        Assert.NotEqual("0", Play.Label("M_Num_Label"));
        Play.Do("click Stop_Button", "click Stop_back_Button", "wait 1");
        Assert.Equal("HomePage", Engine.LoadedLevel);
        Assert.Null(Player.Active("Splash"));
        Assert.Equal(SceneMode.ConfigureMode, Config.currentMode);
    }

    [Fact]
    public void RankingPanelListsTheSavedResults()
    {
        Play.Start();
        GameStatus.SetDistanceRank("[{distance:1234,moto:1,rank:1,playerName:2026-12-1 9;05}]");
        Play.Do("wait 4", "click Ranking_Button", "wait 1");
        Assert.Equal("1. 2026-12-1 9:05  1234", Play.Label("Distance/Rank1/Label"));
        Assert.False(Player.Active("Distance/Rank2") != null);
    }
}
