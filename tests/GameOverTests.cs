/*
 * Checks the Game Over scene by seeding the prefs a level leaves through Play.After, loading the
 * scene directly, and reading its text meshes, panels, printed log and prefs after a short wait. A
 * lost level shows its own panel with zero earnings and no Next button. A completed level shows
 * the earnings and may unlock one more level. Each test starts with a fresh Play because all of
 * them share PlayerPrefs and the scene objects.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
    [Theory]
    [InlineData("TimeUp", "timeUp")]
    [InlineData("Crash", "crash")]
    public void ALostLevelShowsItsPanelAndNoEarnings(string gameOver, string panel)
    {
        // The 0.02 s wait lets the scene start. The logged screen name is the GameOver value with
        // the level appended, so "TimeUp" and 4 give "TimeUp4".
        var play = Play.After("Game Over", gameOver, 4);
        string output = play.Do("wait 0.02");
        Assert.Contains("analytics: screen " + gameOver + "4\nsound: gameOver", output);
        Assert.Equal("0", Play.Text("earning"));
        Assert.Equal("0sec", Play.Text("time"));
        Assert.True(Play.Object(panel).activeSelf);
        Assert.False(Play.Object("Next").activeSelf);
    }

    [Fact]
    public void CompletingTheNewestLevelUnlocksTheNextAndShowsTheEarnings()
    {
        var play = Play.After("Game Over", "LevelComplete", 3, 3);
        // These prefs are written after the scene loads but before the wait, and the 400 and 180
        // asserted below show the screen reads them during that wait.
        PlayerPrefs.SetInt("TotalEarning", 400);
        PlayerPrefs.SetInt("Timeee", 180);
        Assert.Contains("analytics: screen LevelComplete3\nsound: levelComplete", play.Do("wait 0.02"));
        // The completed level 3 equals the unlocked count of 3, so the unlocked count rises to 4.
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("180sec", Play.Text("time"));
        Assert.Equal("400", Play.Text("earning"));
        Assert.Equal(" $ 400", Play.Text("totalEarning"));
        Assert.True(Play.Object("levelComplete").activeSelf && Play.Object("Next").activeSelf);
    }

    [Fact]
    public void ALevelCompletedAgainUnlocksNothing()
    {
        // Level 3 is completed with 7 already unlocked, so the count stays at 7 and the time text
        // is left blank.
        Play.After("Game Over", "LevelComplete", 3, 7).Do("wait 0.02");
        Assert.Equal(7, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("", Play.Text("time"));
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
        // Next has a two-second delay: at 1.9 s Level already holds 5 but nothing has loaded, and
        // the load comes in the next 0.1 s, after the interstitial.
        string output = play.Do("click Next", "wait 1.9");
        Assert.False(Play.Object("WelbeVel_banner").activeSelf);
        Assert.True(Play.Object("loading").activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
        Assert.DoesNotContain("load Level5", output);
        Assert.Contains("ad: show interstitial\nad: load ad\nload Level5", play.Do("wait 0.1"));
    }

    [Fact]
    public void RestartLoadsTheSameLevelAfterTheInterstitial()
    {
        var play = Play.After("Game Over", "Crash", 4);
        Assert.Contains("ad: show interstitial\nad: load ad\nload Level4", play.Do("click Restart", "wait 2"));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
    }
}
