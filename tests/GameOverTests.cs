using UnityEngine;
using Xunit;

public class GameOverTests
{
    static string Text(string name) { return Play.Object(name).GetComponent<TextMesh>().text; }

    [Theory]
    [InlineData("TimeUp", "timeUp")]
    [InlineData("Crash", "crash")]
    public void ALostLevelShowsItsPanelAndNoEarnings(string gameOver, string panel)
    {
        var play = Play.After("Game Over", gameOver, 4);
        string output = play.Do("wait 0.02");
        Assert.Contains("analytics: screen " + gameOver + "4\nsound: gameOver", output.Replace("\r", ""));
        Assert.Equal("0", Text("earning"));
        Assert.Equal("0sec", Text("time"));
        Assert.True(Play.Object(panel).activeSelf);
        Assert.False(Play.Object("Next").activeSelf);
    }

    [Fact]
    public void CompletingTheNewestLevelUnlocksTheNextAndShowsTheEarnings()
    {
        var play = Play.After("Game Over", "LevelComplete", 3, 3);
        PlayerPrefs.SetInt("TotalEarning", 400);
        PlayerPrefs.SetInt("Timeee", 180);
        Assert.Contains("analytics: screen LevelComplete3\nsound: levelComplete", play.Do("wait 0.02").Replace("\r", ""));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("180sec", Text("time"));
        Assert.Equal("400", Text("earning"));
        Assert.Equal(" $ 400", Text("totalEarning"));
        Assert.True(Play.Object("levelComplete").activeSelf && Play.Object("Next").activeSelf);
    }

    [Fact]
    public void ALevelCompletedAgainUnlocksNothing()
    {
        Play.After("Game Over", "LevelComplete", 3, 7).Do("wait 0.02");
        Assert.Equal(7, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("", Text("time"));
        Assert.True(Play.Object("Next").activeSelf);
    }

    [Fact]
    public void TheLastLevelHasNoNext()
    {
        Play.After("Game Over", "LevelComplete", 20, 20).Do("wait 0.02");
        Assert.True(Play.Object("levelComplete").activeSelf);
        Assert.False(Play.Object("Next").activeSelf);
    }

    [Fact]
    public void MenuShowsLoadingAndLoadsTheMenu()
    {
        var play = Play.After("Game Over", "Crash", 4);
        Assert.Contains("load Main Menu", play.Do("click Menu"));
    }

    [Fact]
    public void NextLoadsTheFollowingLevelAfterTheInterstitial()
    {
        var play = Play.After("Game Over", "LevelComplete", 4, 4);
        string output = play.Do("click Next", "wait 1.9");
        Assert.False(Play.Object("WelbeVel_banner").activeSelf);
        Assert.True(Play.Object("loading").activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
        Assert.DoesNotContain("load Level5", output);
        Assert.Contains("ad: show interstitial\nad: load ad\nload Level5", play.Do("wait 0.1").Replace("\r", ""));
    }

    [Fact]
    public void RestartLoadsTheSameLevelAfterTheInterstitial()
    {
        var play = Play.After("Game Over", "Crash", 4);
        Assert.Contains("ad: show interstitial\nad: load ad\nload Level4", play.Do("click Restart", "wait 2").Replace("\r", ""));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
    }
}
