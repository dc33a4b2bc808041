using UnityEngine;
using Xunit;

public class CarTests
{
    static int Vehicle { get { return PlayerPrefs.GetInt("Vehicle"); } }
    static bool Active(string name) { return Play.Object(name).activeSelf; }

    /// <summary>Plays the level from the start up to its final station, where the train stops.</summary>
    static Play AtFinalStation(int level)
    {
        var play = Play.InLevel(level).Loaded().Boarded();
        play.Do("hold race 10");
        play.Until(() => PlayerPrefs.GetInt("indi") == 2, "wait 0.5");
        play.Do("hold brake 2");
        return play;
    }

    [Fact]
    public void ChangeAtTheFinalStationTurnsToTheFirstCarAndShowsTheUnlockNotice()
    {
        var play = AtFinalStation(1);
        Assert.Contains("sound: click", play.Do("tap change"));
        Assert.Equal(2, Vehicle);
        Assert.Equal(1, PlayerPrefs.GetInt("change"));
        Assert.False(Active("change"));
        Assert.True(Active("unlock"));
    }

    [Theory]
    [InlineData(1, 1, 0, 2)]
    [InlineData(1, 2, 0, 1)]
    [InlineData(4, 3, 0, 1)]
    [InlineData(7, 4, 0, 1)]
    [InlineData(10, 5, 0, 1)]
    [InlineData(12, 6, 0, 1)]
    [InlineData(13, 7, 0, 1)]
    [InlineData(16, 8, 0, 1)]
    [InlineData(20, 9, 0, 1)]
    [InlineData(6, 2, 3, 4)]
    [InlineData(1, 2, 3, 1)]
    public void ChecklevelsMovesToTheNextVehicleOfTheLevelsRange(int level, int vehicle, int flagged, int next)
    {
        Play.After("Level" + level, "0000", level);
        var change = Play.Object("change").GetComponent<VehicleChange>();
        var drive = Play.Object("Passied").GetComponent<DriveScript>();
        foreach (System.Action checkLevels in new System.Action[] { change.checkLevels, drive.checkLevels })
        {
            PlayerPrefs.SetInt("Vehicle", vehicle);
            PlayerPrefs.SetInt("change", 0);
            if (flagged > 0) PlayerPrefs.SetInt("Vehicle" + flagged, 1);
            checkLevels();
            Assert.Equal(next, Vehicle);
            Assert.Equal(1, PlayerPrefs.GetInt("change"));
        }
    }

    [Theory]
    [InlineData(5, 3, true)]
    [InlineData(5, 2, false)]
    [InlineData(18, 7, true)]
    public void TheUnlockNoticeShowsAtTheLevelsFinalStationOnly(int level, int indi, bool shown)
    {
        Play.After("Level" + level, "0000", level);
        PlayerPrefs.SetInt("indi", indi);
        Play.Object("change").GetComponent<VehicleChange>().checkLevels();
        Assert.Equal(shown, Play.Object("unlock").activeSelf);
    }

    [Fact]
    public void ReleaseFreesTheCarFromTheCarrier()
    {
        var play = AtFinalStation(1);
        play.Do("tap change");
        var car = Play.Object("Passied");
        Assert.Contains("sound: click", play.Do("tap release"));
        Assert.Null(car.transform.parent);
        Assert.False(car.rigidbody.isKinematic);
        Assert.True(car.rigidbody.useGravity);
        Assert.Equal(0, car.GetComponent<DriveScript>().brake);
        Assert.False(Active("release"));
    }

    [Fact]
    public void RaceBrakeAndTheRaceOnButtonDriveTheCar()
    {
        var play = Play.InLevel(1);
        var car = Play.Object("Passied").transform;
        var drive = car.GetComponent<DriveScript>();
        float x = car.position.x;
        play.Do("hold brake 0.5");
        Assert.True(car.position.x < x - 1);
        Assert.Equal(60, drive.busSpeed);
        Assert.Equal(0, drive.accelerator);
        x = car.position.x;
        play.Do("hold raceOn 0.5");
        Assert.True(car.position.x > x + 1);
        Assert.Equal(-60, drive.busSpeed);
        Assert.Equal(0, drive.accelerator);
        Assert.False(drive.raceOn);
    }

    [Theory]
    [InlineData("race")]
    [InlineData("brake")]
    [InlineData("raceOn")]
    public void APedalLetsGoWhenTheFingerSlidesOffItBeforeLifting(string pedal)
    {
        var play = Play.InLevel(1);
        var drive = Play.Object("Passied").GetComponent<DriveScript>();
        play.Do("slide " + pedal + " 0.2");
        Assert.Equal(0, drive.accelerator);
        Assert.False(drive.raceOn);
        Assert.Equal(1, Play.Object(pedal).GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void OnTheEditorTheArrowKeysDriveAndSteerAndSpaceBrakes()
    {
        var play = Play.InLevel(1, "WindowsEditor");
        var car = Play.Object("Passied").transform;
        var drive = car.GetComponent<DriveScript>();
        float x = car.position.x;
        play.Do("key UpArrow 0.5");
        Assert.True(car.position.x > x + 1);
        play.Do("key LeftArrow 0.1");
        Assert.Equal(-25, drive.wheels[0].GetComponent<WheelCollider>().steerAngle);
        Assert.Equal(-25, drive.wheels[1].GetComponent<WheelCollider>().steerAngle);
        Assert.Equal(335, drive.wheels[8].localRotation.eulerAngles.y, 2);
        play.Do("key Space 0.1");
        for (int i = 0; i < 4; i++) Assert.Equal(1, drive.wheels[i].GetComponent<WheelCollider>().brakeTorque);
        var android = Play.InLevel(1);
        car = Play.Object("Passied").transform;
        x = car.position.x;
        android.Do("key UpArrow 0.5");
        Assert.Equal(x, car.position.x);
    }

    [Fact]
    public void TheTrashCanHidesAndTheHardleShakes()
    {
        string output = Play.InLevel(1).Do("hold race 3");
        Assert.False(Active("trash"));
        Assert.Contains("vibrate\nsound: crash", output);
    }

    [Fact]
    public void TheTrucksWheelsTurnItsMixer()
    {
        var play = Play.InLevel(15);
        play.Until(() => Vehicle == 8, "hold race 3");
        var mixer = Play.Object("mixer").transform;
        Quaternion turned = mixer.localRotation;
        play.Do("hold race 0.5");
        Assert.NotEqual(turned.eulerAngles, mixer.localRotation.eulerAngles);
    }

    [Fact]
    public void TheMapCameraHidesWhileABigCarIsChosenAndShowsFourSecondsLater()
    {
        var play = Play.InLevel(8);
        play.Until(() => Vehicle == 5, "hold race 3");
        play.Do("wait 0.1");
        Assert.False(Active("Map Camera"));
        play.Loaded();
        play.Do("wait 4.1");
        Assert.True(Active("Map Camera"));
    }

    [Fact]
    public void LevelOnePlaysThroughFromTheSplash()
    {
        var play = AtFinalStation(1);
        play.Do("tap change", "tap release");
        Assert.Contains("load Game Over", play.Do("hold race 2"));
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        play.Do("wait 0.02");
        Assert.Equal("400", Play.Text("earning"));
        Assert.Equal(" $ 400", Play.Text("totalEarning"));
        Assert.Contains("analytics: screen LevelComplete1\nsound: levelComplete", play.All);
    }

    [Fact]
    public void ALevelWithTwoCarsUnloadsThemInTurn()
    {
        var play = AtFinalStation(2);
        play.Do("tap change", "tap release", "wait 1");
        Assert.True(Play.Object("Passied").rigidbody.isKinematic);
        Assert.Equal(3, Vehicle);
        Assert.True(Active("release"));
        Assert.Contains("load Game Over", play.Do("tap release", "wait 1"));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void UtilsScaleTheLayoutToTheScreenAndSeeTheBackKey()
    {
        new Play(screen: "1280x720");
        Assert.Equal(640, Utils.getX(400));
        Assert.Equal(360, Utils.getY(240));
        Input.keysDown.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        Input.keysDown.Clear();
        Assert.False(new Utils().isBackKeyPressed());
    }
}
