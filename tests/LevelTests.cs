/*
 * Plays levels through Play.InLevel and checks the level scene: the countdown and its limit for
 * each level, pause and sound, cars driven onto the carrier, train speed and waypoints, passengers
 * boarding, traffic, and the crashes and time-ups that load Game Over. Most state is read from
 * PlayerPrefs. Vehicle is 2 while a car is driven and 1 once the train is, indi counts stations,
 * menCount counts boarded passengers and TotalEarning holds the money. Loaded and Boarded move a
 * run forward to a driven train and to boarded passengers.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static float Speed { get { return PlayerPrefs.GetFloat("speed"); } }
    static Transform Cab { get { return Play.Object("cab1").transform; } }
    static bool Active(string name) { return Play.Object(name).activeSelf; }
    /// <summary>
    /// A signal keeps its lights as children, so light is a child index, and the result tells
    /// whether that child's Light is enabled.
    /// </summary>
    static bool Lit(string signal, int light) { return Play.Object(signal).transform.GetChild(light).GetComponent<Light>().enabled; }

    [Fact]
    public void TheTimerStartsAtTheLevelsLimitAndCountsDown()
    {
        var play = Play.InLevel(1);
        Assert.Contains("load Level1\nad: load interstitial\nanalytics: screen Level1", play.All);
        // Level 1's limit is 250 s. After the 0.02 s entry wait the display already shows 249, and
        // two more seconds give 247, which Timeee mirrors.
        Assert.Equal("249", Play.Text("time"));
        Assert.Equal("default", Play.Playing("levelSprite1"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        play.Do("wait 2");
        Assert.Equal("247", Play.Text("time"));
        Assert.Equal(247, PlayerPrefs.GetInt("Timeee"));
    }

    [Theory]
    [InlineData(5, 250, "levelSprite2")]
    [InlineData(9, 350, "levelSprite3")]
    [InlineData(14, 400, "levelSprite5")]
    [InlineData(17, 450, "levelSprite5")]
    [InlineData(19, 670, "levelSprite6")]
    public void EachLevelHasItsTimeLimitAndSprite(int level, int seconds, string sprite)
    {
        Play.InLevel(level);
        // The display sits one below the limit, so level 19's 670 s shows "669". Levels 14 and 17
        // share levelSprite5.
        Assert.Equal((seconds - 1).ToString(), Play.Text("time"));
        Assert.Equal("default", Play.Playing(sprite));
    }

    [Fact]
    public void RunningOutOfTimeIsGameOver()
    {
        var play = Play.InLevel(3);
        // Level 3 times out 250 s after entry: 249.9 s is not enough, and the next 0.1 s ends the
        // level with GameOver set to TimeUp.
        Assert.DoesNotContain("load Game Over", play.Do("wait 249.9"));
        Assert.Contains("load Game Over", play.Do("wait 0.1"));
        Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void PauseStandsTheGameStillAfterThreeSecondsAndResumeRunsIt()
    {
        var play = Play.InLevel(1);
        play.Do("tap pause");
        Assert.False(Active("race") || Active("pause"));
        Assert.True(Active("pausedialog"));
        // A resume tapped within three seconds of pausing leaves the dialog open, and time keeps
        // running until the freeze at three seconds sets timeScale to 0.
        play.Do("tap resume", "wait 2.9");
        Assert.True(Active("pausedialog"));
        Assert.Equal(1, Time.timeScale);
        play.Do("wait 0.1");
        Assert.Equal(0, Time.timeScale);
        string time = Play.Text("time");
        float x = Cab.position.x;
        // While the game is frozen, neither the timer text nor the cab moves.
        play.Do("wait 2");
        Assert.Equal(time, Play.Text("time"));
        Assert.Equal(x, Cab.position.x);
        play.Do("tap resume", "wait 1");
        Assert.True(Active("race") && Active("pause"));
        Assert.False(Active("pausedialog"));
        Assert.NotEqual(time, Play.Text("time"));
        Assert.True(Cab.position.x > x);
    }

    [Fact]
    public void RestartFromPauseReloadsTheLevelAfterTheInterstitial()
    {
        var play = Play.InLevel(1);
        play.Do("tap pause", "wait 3", "tap restart");
        Assert.True(Active("loading"));
        Assert.Contains("ad: show interstitial\nad: load ad\nload Level1", play.Do("wait 2"));
        // The reload sets timeScale back to 1, so the new level does not start frozen.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuFromPauseLoadsTheMenuAndTheIconsSwitchTheSound()
    {
        var play = Play.InLevel(1);
        play.Do("tap pause", "wait 3", "tap soundOn");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Active("soundOff"));
        play.Do("tap soundOff");
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("load Main Menu", play.Do("tap menu"));
    }

    [Fact]
    public void RaceDrivesTheFirstCarOntoTheCarrier()
    {
        var play = Play.InLevel(1);
        // A level starts with a car to drive (Vehicle 2), change at 1 and camera 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
        Assert.Equal(1, PlayerPrefs.GetInt("change"));
        Assert.Equal(2, PlayerPrefs.GetInt("cam"));
        var car = Play.Object("Passied");
        var drive = car.GetComponent<DriveScript>();
        float x = car.transform.position.x;
        Quaternion wheel = drive.wheels[4].localRotation;
        // Half a second on race starts the engine, moves the car more than a unit along x and
        // turns wheel 4, while accelerator stays at 0.
        play.Do("hold race 0.5");
        Assert.Equal(1, drive.engineStart);
        Assert.Equal(0, drive.accelerator);
        Assert.True(car.transform.position.x > x + 1);
        Assert.NotEqual(wheel, drive.wheels[4].localRotation);
        play.Do("hold race 2");
        // Two more seconds put the car on the carrier: it becomes a kinematic child of carrier
        // with its brake on, startPosition hides, and Vehicle switches to 1.
        Assert.Equal("carrier", car.transform.parent.name);
        Assert.True(car.rigidbody.isKinematic && drive.brake > 0);
        Assert.False(Active("startPosition"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
    }

    [Fact]
    public void TheTrainCreepsUpToOneAndRaceSpeedsItUp()
    {
        var play = Play.InLevel(1);
        play.Do("wait 3");
        // With no input, the train speed creeps to about 1 in three seconds.
        Assert.InRange(Speed, 1f, 1.02f);
        play.Loaded();
        float speed = Speed, pitch = Script("cab1").pitch;
        Assert.DoesNotContain("Exception", play.Do("hold race 2", "hold race 2"));
        Assert.Null(GameObject.Find("Parking"));
        // After loading, four seconds on race add about 2 to the speed and raise the cab's sound
        // pitch. The Parking object is gone by then.
        Assert.InRange(Speed, speed + 1.9f, speed + 2.1f);
        Assert.True(Script("cab1").pitch > pitch);
    }

    static AudioSource Script(string name) { return Play.Script<AudioSource>(name); }

    [Fact]
    public void BrakingToAStandstillBeforeTheFirstStationIsACrash()
    {
        var play = Play.InLevel(1).Loaded();
        play.Do("hold race 1", "hold brake 0.2");
        // A short brake only slows the train. Another second of braking stops it before any
        // station, which counts as a crash.
        Assert.True(Speed > 0);
        Assert.Contains("load Game Over", play.Do("hold brake 1"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void TheTrainFollowsItsWaypointsAndWaitsForTheCrossingCar()
    {
        var play = Play.InLevel(1).Loaded();
        var train = Play.Script<waypoints>("cab1");
        // temp is the waypoint the train heads for. The crossing car prints traffic1 on its own
        // line, and the run ends with temp at next.0 and the cab at z near 0.
        Assert.Equal("next0.0", train.temp.name);
        string output = play.Do("hold race 8");
        Assert.Contains("\ntraffic1\n", output);
        Assert.Equal("next.0", train.temp.name);
        Assert.InRange(Cab.position.z, -0.01f, 0.01f);
    }

    [Fact]
    public void PassengersBoardAtTheFirstStationWhileTheTrainStands()
    {
        var play = Play.InLevel(1).Loaded();
        play.Do("hold race 8", "wait 4");
        // After 8 s on race and 4 s standing, walk is 1, point is 0, signal1 shows light 0 but not
        // light 2, and man1 is active.
        Assert.Equal(1, PlayerPrefs.GetInt("walk"));
        Assert.Equal(0, PlayerPrefs.GetInt("point"));
        Assert.True(Lit("signal1", 0) && !Lit("signal1", 2));
        Assert.True(Active("man1"));
        // Holding the brake while all four passengers board gives menCount 4 and TotalEarning 200.
        // The score and fare animations play, signal2 shows lights 2 and 3 only, and both controls
        // appear.
        play.Do("hold brake 4");
        Assert.False(Active("man1") || Active("man2") || Active("man3") || Active("man4"));
        Assert.Equal(4, PlayerPrefs.GetInt("menCount"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal("scoreAni", Play.Playing("score"));
        Assert.Equal("default", Play.Playing("fare"));
        Assert.True(Lit("signal2", 2) && Lit("signal2", 3) && !Lit("signal2", 0) && !Lit("signal2", 1));
        Assert.True(Active("control1") && Active("control2"));
    }

    [Fact]
    public void TheSignPaysAndTheFinalStationShowsTheChangeButtonAndMayNotBeLeft()
    {
        var play = Play.InLevel(1).Loaded().Boarded();
        play.Do("hold race 10");
        // Until repeats 0.5 s waits, at most a hundred of them, until the stop sign has paid
        // another 200 and the total reaches 400. The sign's animation runs at speed 0.6.
        play.Until(() => PlayerPrefs.GetInt("TotalEarning") == 400, "wait 0.5");
        Assert.Equal("stopSignAnimation 1", Play.Playing("stopSignBoard"));
        Assert.Equal(0.6f, Play.Script<Animation>("stopSignBoard")["stopSignAnimation 1"].speed);
        Assert.False(Active("change"));
        // change appears only once indi reaches 2, and driving on from there for 20 s ends in a
        // crash.
        play.Until(() => PlayerPrefs.GetInt("indi") == 2, "wait 0.5");
        Assert.Equal("default", Play.Playing("stationSprite1"));
        Assert.True(Active("change"));
        Assert.Contains("load Game Over", play.Do("hold race 20"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void DrivenOnPastTheLastStationTheTrainRunsIntoTheStopSign()
    {
        var play = Play.InLevel(18).Loaded();
        var train = Play.Script<waypoints>("cab1");
        // On level 18, race is held in 2 s steps until indi is 4. The train's target then lies
        // under next1 and change stays hidden.
        play.Until(() => PlayerPrefs.GetInt("indi") == 4, "hold race 2");
        Assert.Equal("next1", train.temp.parent.name);
        Assert.Equal("default", Play.Playing("stationSprite4"));
        Assert.False(Active("change"));
        // Driving on ends in a crash with menCount 0 and indi at 7.
        Assert.Contains("load Game Over", play.Until(() => Application.loadedLevelName == "Game Over", "hold race 2"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(0, PlayerPrefs.GetInt("menCount"));
        Assert.Equal(7, PlayerPrefs.GetInt("indi"));
    }

    [Fact]
    public void TrafficLoopsItsPathsStopsForAnObstacleAndCrashesIntoAStopSign()
    {
        var play = Play.InLevel(1);
        var car = Play.Script<waypoints3>("traffic3");
        string seen = "";
        for (int i = 0; i < 60; i++)
        {
            play.Do("wait 1");
            // Each target name is added once per change, so seen lists traffic3's targets in
            // order. The list returns to traffic3next0.0, so the path loops.
            if (!seen.EndsWith(car.temp.name + " ")) seen += car.temp.name + " ";
        }
        Assert.StartsWith("traffic3next0.0 traffic3next0.1 traffic3next.0 traffic3next1.0 traffic3next0.0", seen);
        var traffic4 = Play.Object("traffic4");
        // With its waypoint script disabled, traffic4 stays where it is put, on traffic3's target,
        // as an obstacle that traffic3 prints and stops for.
        traffic4.GetComponent<waypoints4>().enabled = false;
        traffic4.transform.position = car.temp.position;
        Assert.Contains("traffic4", play.Do("wait 1"));
        Vector3 standing = car.transform.position;
        play.Do("wait 0.5");
        Assert.Equal(standing, car.transform.position);
        traffic4.SetActive(false);
        // With the obstacle hidden, the stop sign moved onto traffic3's target makes the car crash
        // into it within 30 s.
        Play.Object("stopSign").transform.position = car.temp.position;
        Assert.Contains("load Game Over", play.Do("wait 30"));
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void HornCameraAndGearButtons()
    {
        var play = Play.InLevel(1);
        Assert.Contains("sound: horn", play.Do("hold horn 0.1"));
        Assert.Equal(1, Play.Script<SpriteRenderer>("horn").color.a);
        // The horn sound stops once the 0.1 s hold ends, and the horn sprite stays fully opaque.
        Assert.False(Script("horn").isPlaying);
        // The camera starts at 2 and each tap adds one, wrapping from 5 to 0 across six cameras.
        foreach (int cam in new[] { 3, 4, 5, 0, 1, 2 })
        {
            play.Do("tap camera");
            Assert.Equal(cam, PlayerPrefs.GetInt("cam"));
        }
        foreach (int gear in new[] { 1, 2, 0 })
        {
            // gear1 and gear2 set index and gearState to 1 and 2, and gear3 sets them to 0. Only
            // sprite gear(index+1) stays shown, so index 0 shows gear1 and hides gear2 and gear3.
            play.Do("tap gear" + (gear == 0 ? 3 : gear));
            Assert.Equal(gear, PlayerPrefs.GetInt("index"));
            Assert.Equal(gear, PlayerPrefs.GetInt("gearState"));
            Assert.True(Active("gear" + (gear + 1)) && !Active("gear" + ((gear + 1) % 3 + 1)) && !Active("gear" + ((gear + 2) % 3 + 1)));
        }
    }

    [Fact]
    public void TheMainCameraFollowsTheTrainAndControlsMatchTheVehicle()
    {
        var play = Play.InLevel(1);
        var camera = Play.Object("Main Camera");
        play.Do("wait 5");
        // After five seconds the camera trails the cab by 5.5 to 6.5 units along x, at a height
        // near 2.5.
        Assert.InRange(Cab.position.x - camera.transform.position.x, 5.5f, 6.5f);
        Assert.InRange(camera.transform.position.y, 2.4f, 2.6f);
        var controls = camera.GetComponent<SmoothFollow>();
        // Controls shows steering and handbrake and hides horn while a car is driven. It does the
        // reverse once Loaded makes the train the vehicle.
        controls.Controls();
        Assert.True(Active("steering") && Active("handbrake") && !Active("horn"));
        play.Loaded();
        controls.Controls();
        Assert.True(!Active("steering") && !Active("handbrake") && Active("horn"));
        var follow = camera.GetComponent<SmoothFollowCSharp>();
        follow.Target();
        Assert.Equal("carrier", follow.target.name);
    }

    [Fact]
    public void MultiresFitsItsSpriteToTheScreen()
    {
        Play.InLevel(1, screen: "1280x720");
        var background = Play.Object("background").transform;
        // For a 1280x720 screen and the factor 480/800, the scale is 16 x 0.6 x 1.778 ≈ 17.067 and
        // the position is 0.5 x 0.6 x 1.778 ≈ 0.533, checked to three decimals.
        Assert.Equal(16 * 480f / 800 * 1280 / 720, background.localScale.x, 3);
        Assert.Equal(0.5f * 480 / 800 * 1280 / 720, background.localPosition.x, 3);
    }
}
