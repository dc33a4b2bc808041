/*
 * Checks the level selection scene, reached through the splash and the menu. UnlockedLevel decides
 * which lock icons hide and which level buttons load, and two pages are switched with the left and
 * right arrows. Levels on the second page need a "tap right" first, as Play.InLevel does for
 * levels above 10.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests
{
    [Fact]
    public void OpensWithLevelOneUnlockedAndPageOneShown()
    {
        var play = new Play();
        // With no prefs seeded, the scene leaves UnlockedLevel at 1, so level 1 is the only one
        // without a lock.
        Assert.Contains("analytics: screen Level Selection", play.Do("wait 10.1", "click Play", "wait 2.1"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Play.Object("lock1").activeSelf);
        Assert.True(Play.Object("lock2").activeSelf);
        Assert.True(Play.Object("page1").activeSelf && Play.Object("right").activeSelf);
        Assert.False(Play.Object("page2").activeSelf || Play.Object("left").activeSelf);
    }

    [Fact]
    public void UnlockedLevelsLoseTheirLocks()
    {
        // With 12 unlocked, lock12 is the last hidden lock and lock13 is the first shown.
        Play.AtLevelSelection(12).Do("wait 0.1");
        Assert.False(Play.Object("lock12").activeSelf);
        Assert.True(Play.Object("lock13").activeSelf);
    }

    [Fact]
    public void ArrowsTurnThePages()
    {
        var play = Play.AtLevelSelection();
        play.Do("tap right");
        Assert.True(Play.Object("page2").activeSelf && Play.Object("left").activeSelf);
        Assert.False(Play.Object("page1").activeSelf || Play.Object("right").activeSelf);
        play.Do("tap left");
        Assert.True(Play.Object("page1").activeSelf && Play.Object("right").activeSelf);
        Assert.False(Play.Object("page2").activeSelf);
    }

    [Fact]
    public void TappingAnUnlockedLevelLoadsIt()
    {
        var play = Play.AtLevelSelection();
        Assert.Contains("load Level1", play.Do("tap Level1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void ClickingATwoDigitLevelLoadsIt()
    {
        var play = Play.AtLevelSelection(12);
        play.Do("tap right");
        GameObject banner = Play.Object("WelbeVel_banner"), loading = Play.Object("loading");
        // "Level12" has to load level 12 and set the Level pref to 12. The load is printed within
        // this click, and the banner hides while loading shows.
        string output = play.Do("click Level12");
        Assert.False(banner.activeSelf);
        Assert.True(loading.activeSelf);
        Assert.Contains("load Level12", output);
        Assert.Equal(12, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void ALockedLevelLoadsNothing()
    {
        var play = Play.AtLevelSelection();
        // Both input kinds, tap and click, are tried on locked levels. Neither prints a load, and
        // the banner stays shown.
        Assert.DoesNotContain("load", play.Do("tap Level2", "click Level3", "wait 0.1"));
        Assert.True(Play.Object("WelbeVel_banner").activeSelf);
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Assert.Contains("load Main Menu", Play.AtLevelSelection().Do("tap back"));
        var play = Play.AtLevelSelection();
        Assert.Contains("load Main Menu", play.Do("click back"));
    }
}
