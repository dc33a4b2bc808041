/*
 * Checks the splash and the main menu by driving a fresh Play with waits, clicks and key presses,
 * then matching the printed lines for analytics, ads, scene loads, URL opening, quitting and
 * Android calls. AtMenu waits past the ten-second splash and asserts that the menu loaded, so the
 * other tests start from there. The sound icons follow AudioListener.volume, where 0 means muted
 * and 1 means full volume.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static Play AtMenu()
    {
        var play = new Play();
        Assert.Contains("load Main Menu", play.Do("wait 10.1"));
        return play;
    }

    [Fact]
    public void SplashLogsItsScreenAndLoadsTheMenuAfterTenSeconds()
    {
        var play = new Play();
        // 9.9 s is just short of the splash's ten seconds, and 0.2 s more crosses it.
        string output = play.Do("wait 9.9");
        Assert.Contains("analytics: screen Splash", output);
        Assert.DoesNotContain("load Main Menu", output);
        Assert.Contains("load Main Menu", play.Do("wait 0.2"));
    }

    [Fact]
    public void MenuStartsWithTheTrainAnAdAndTheSoundIconThatMatchesTheVolume()
    {
        var play = new Play();
        string output = play.Do("wait 10.1");
        // The interstitial is requested before the menu screen is logged, and the menu sets
        // Vehicle to 1.
        Assert.Contains("ad: load interstitial\nanalytics: screen Main Menu", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
        Assert.True(Play.Object("soundOn").activeSelf);
        Assert.False(Play.Object("soundOff").activeSelf);
    }

    [Fact]
    public void MenuOpenedMutedShowsTheSoundOffIcon()
    {
        var play = AtMenu();
        // The mute lasts across scenes: after going to level selection and back, the menu opens
        // with the soundOff icon.
        Assert.Contains("load Main Menu", play.Do("click soundOn", "click Play", "wait 2.1", "tap back", "wait 0.02"));
        Assert.False(Play.Object("soundOn").activeSelf);
        Assert.True(Play.Object("soundOff").activeSelf);
    }

    [Fact]
    public void PlayHidesTheBannerShowsLoadingAndOpensLevelSelectionTwoSecondsLater()
    {
        var play = AtMenu();
        string output = play.Do("click Play", "wait 1.9");
        Assert.False(Play.Object("WelbeVel_banner").activeSelf);
        Assert.True(Play.Object("loading").activeSelf);
        Assert.DoesNotContain("load Level Selection", output);
        // Play waits two seconds with loading shown, as Next does on Game Over. It then shows the
        // interstitial, loads another ad and loads the scene, in that order.
        Assert.Contains("ad: show interstitial\nad: load ad\nload Level Selection", play.Do("wait 0.1"));
    }

    [Fact]
    public void MoreAppsOpensTheStorePage()
    {
        Assert.Contains("url: https://store.example/apps/developer?id=Example+Studio", AtMenu().Do("click MoreApps"));
    }

    [Fact]
    public void SoundOnMutesAndSoundOffUnmutes()
    {
        var play = AtMenu();
        play.Do("click soundOn");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Play.Object("soundOff").activeSelf);
        Assert.False(Play.Object("soundOn").activeSelf);
        play.Do("click soundOff");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Play.Object("soundOn").activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitDialogNoClosesItAndYesQuits()
    {
        var play = AtMenu();
        play.Do("key Escape");
        Assert.True(Play.Object("exitDialog").activeSelf);
        play.Do("click No");
        Assert.False(Play.Object("exitDialog").activeSelf);
        // The dialog can be reopened after No closes it. Yes then prints "quit" and marks the game
        // as over.
        Assert.Contains("quit", play.Do("key Escape", "click Yes"));
        Assert.True(play.game.Over);
    }

    [Fact]
    public void FeedbackMakesTheAndroidEmailCall()
    {
        string output = AtMenu().Do("click Feedback");
        Assert.Contains("android: com.oas.emailcompose.EmailActivity.instance()\n", output);
        // The email call first prints the instance lookup, then sendEmail with four quoted
        // arguments. The first is any non-empty text and the other three follow fixed forms.
        Assert.Matches("android: com.oas.emailcompose.EmailActivity.instance\\(\\).sendEmail\\(\"[^\"]+\", \"com\\.galbenia\\.[a-z]+\", \" 1, 1.0 \", \"support@mail.example\"\\)", output);
    }
}
