// The scenes, built by the names the scripts load, as a scene file would lay them out: the
// objects, tags, components and field values that the scripts look up or are given, with
// placeholder art and sound. Screens are seen by cameras at z = -10 looking along +z.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Holds the objects of the scene built last: Build empties the list, creates the scene's
    /// objects through Obj, and fills the scripts' fields by hand, as a scene file would.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The camera that the scene's scripts cast their rays from.</summary>
        public static Camera rayCamera;
        /// <summary>
        /// Every object Obj creates, in creation order; Find searches only these, so objects from
        /// an earlier Build are no longer found.
        /// </summary>
        static readonly List<GameObject> built = new List<GameObject>();

        /// <summary>The scene's object of that name, the active one first.</summary>
        public static GameObject Find(string name)
        {
            // OrderBy is stable, so among objects with the same name and state the first created
            // wins; an inactive one is returned only when no active one has the name.
            return built.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        }

        public static void Build(string name)
        {
            // rayCamera is cleared first, so Splash and Game Over, which build no camera, leave it
            // null and Game.Press falls back to Camera.main.
            built.Clear();
            rayCamera = null;
            if (name == "Splash") Obj("splash", null, 0, 0, 0).AddComponent<splash>();
            if (name == "Main Menu") MainMenu();
            if (name == "Level Selection") LevelSelection();
            if (name == "Game Over") GameOver();
            // Level1 to Level20 end in a digit while "Level Selection" does not; the layout is
            // chosen by the Level pref, not by the number in the name.
            if (name.StartsWith("Level") && char.IsDigit(name[name.Length - 1])) Level(PlayerPrefs.GetInt("Level"));
        }

        static GameObject Obj(string name, Transform parent, float x, float y, float z, float sx = 1, float sy = 1, float sz = 1)
        {
            var o = new GameObject(name);
            // With false, the given coordinates stay local, so x, y, z are relative to the parent,
            // and world ones when parent is null.
            o.transform.SetParent(parent, false);
            o.transform.localPosition = new Vector3(x, y, z);
            o.transform.localScale = new Vector3(sx, sy, sz);
            built.Add(o);
            return o;
        }

        static GameObject Box(string name, Transform parent, float x, float y, float z, float sx, float sy, float sz, string tag = "Untagged", bool trigger = false)
        {
            // Same as Obj plus a tag and a Collider; trigger marks the waypoints and station
            // zones.
            var o = Obj(name, parent, x, y, z, sx, sy, sz);
            o.tag = tag;
            o.AddComponent<Collider>().isTrigger = trigger;
            return o;
        }

        static GameObject Hide(GameObject o)
        {
            // Hidden objects stay in the built list, but Game.Click refuses their buttons, and
            // those of their children, until they are shown.
            o.SetActive(false);
            return o;
        }

        static GameObject Click(GameObject o, Action onClick)
        {
            o.AddComponent<Button>().onClick = onClick;
            return o;
        }

        static GameObject MainCamera()
        {
            // Each camera built here sits at z = -10 and becomes the ray camera, which Level then
            // replaces with the HUD camera.
            var camera = Obj("Main Camera", null, 0, 0, -10);
            camera.tag = "MainCamera";
            rayCamera = camera.AddComponent<Camera>();
            return camera;
        }

        static void MainMenu()
        {
            MainCamera();
            var menu = Obj("MainMenu", null, 0, 0, 0).AddComponent<MainMenu>();
            Obj("WelbeVel_banner", null, 0, 4.5f, 0);
            menu.loading = Hide(Obj("loading", null, 0, 0, -1));
            Click(Obj("Play", null, 0, 0, 0), menu.Play);
            Click(Obj("MoreApps", null, 0, -2, 0), menu.MoreApps);
            Click(Obj("Feedback", null, 3, -2, 0), menu.SendFeedbackMail);
            menu.soundOn = Click(Obj("soundOn", null, -6, -4, 0), menu.soundon);
            menu.soundOff = Click(Obj("soundOff", null, -6, -4, 0), menu.soundoff);
            menu.exitDialog = Hide(Obj("exitDialog", null, 0, 0, -2));
            // Yes and No are children of the hidden exitDialog, so they cannot be clicked until
            // the dialog is shown.
            Click(Obj("Yes", menu.exitDialog.transform, -1, -1, 0), menu.exitYesButton);
            Click(Obj("No", menu.exitDialog.transform, 1, -1, 0), menu.exitNoButton);
        }
    
        static void LevelSelection()
        {
            var camera = MainCamera();
            var selection = camera.AddComponent<LevelSelection>();
            selection.page1 = Obj("page1", null, 0, 0, 0);
            selection.page2 = Hide(Obj("page2", null, 0, 0, 0));
            selection.levelButton = new Button[20];
            for (int i = 0; i < 20; i++)
            {
                // Five columns at x = -6, -3, 0, 3, 6 and two rows at y = 1.5 and -1.5 per page;
                // levels 1-10 go on page1, 11-20 on hidden page2. For i = 12 (Level13): i % 5 = 2
                // gives x = 0, i / 5 % 2 = 0 gives y = 1.5, on page2.
                var level = Box("Level" + (i + 1), (i < 10 ? selection.page1 : selection.page2).transform, -6 + 3 * (i % 5), 1.5f - 3 * (i / 5 % 2), 0, 2, 2, 0.1f);
                Obj("lock" + (i + 1), level.transform, 0, 0, -0.5f, 0.5f, 0.5f, 1);
                var button = level.AddComponent<LevelSelectionButton>();
                button.maincamera = camera;
                // Each level box has both a collider and a Button, so it can be tapped or clicked.
                Click(level, button.GetName);
                selection.levelButton[i] = level.GetComponent<Button>();
            }
            // left, right and next get no Button, so only a tap reaches them; back has both.
            selection.leftButton = Box("left", null, -7.7f, 0, 0, 1, 1, 0.1f);
            selection.rightButton = Box("right", null, 7.7f, 0, 0, 1, 1, 0.1f);
            selection.backButton = Click(Box("back", null, -7, -4.3f, 0, 1.5f, 0.8f, 0.1f), selection.BackButton);
            selection.nextButton = Box("next", null, 7, -4.3f, 0, 1.5f, 0.8f, 0.1f);
            selection.loading = Hide(Obj("loading", null, 0, 0, -1));
            Obj("WelbeVel_banner", null, 0, 4.5f, 0);
        }

        static void GameOver()
        {
            var gameOver = Obj("GameOver", null, 0, 0, 0).AddComponent<GameOver>();
            gameOver.gameObject.AddComponent<AudioSource>();
            gameOver.levelCompleteClip = new AudioClip("levelComplete");
            gameOver.gameoverclip = new AudioClip("gameOver");
            gameOver.crash = Hide(Obj("crash", null, 0, 0, 0));
            gameOver.timeUp = Hide(Obj("timeUp", null, 0, 0, 0));
            gameOver.levelComplete = Hide(Obj("levelComplete", null, 0, 0, 0));
            // Next starts hidden, so clicking it fails until it is shown.
            gameOver.nextButton = Click(Hide(Obj("Next", null, 3, -3, 0)), gameOver.Next);
            Click(Obj("Menu", null, -3, -3, 0), gameOver.Menu);
            Click(Obj("Restart", null, 0, -3, 0), gameOver.Restart);
            gameOver.loading = Hide(Obj("loading", null, 0, 0, -1));
            gameOver.earningTxt = Obj("earning", null, 0, 1, 0);
            gameOver.totalEarningTxt = Obj("totalEarning", null, 0, 0, 0);
            gameOver.timeTxt = Obj("time", null, 0, 2, 0);
            foreach (var text in new[] { gameOver.earningTxt, gameOver.totalEarningTxt, gameOver.timeTxt }) text.AddComponent<TextMesh>();
            Obj("WelbeVel_banner", null, 0, 4.5f, 0);
        }
    
        static GameObject Sprite(string name, Transform hud, float x, float y, bool collider = true)
        {
            // Sprites are 1.4 units square and flat; steering, handbrake and Parking pass false
            // and get no collider.
            var o = collider ? Box(name, hud, x, y, 0, 1.4f, 1.4f, 0.1f) : Obj(name, hud, x, y, 0, 1.4f, 1.4f, 0.1f);
            o.AddComponent<SpriteRenderer>();
            return o;
        }

        static Transform Animated(string name, Transform parent, float x, float y)
        {
            var o = Obj(name, parent, x, y, 0);
            o.AddComponent<Animation>();
            return o.transform;
        }

        static AudioSource Sound(GameObject o, string clip)
        {
            var source = o.AddComponent<AudioSource>();
            source.clip = clip != null ? new AudioClip(clip) : null;
            return source;
        }

        /// <summary>A path of waypoint triggers, one child each, low enough for the rays cast ahead to pass over.</summary>
        static Transform Path(string name, params float[] xz)
        {
            var path = Obj(name, null, 0, 0, 0).transform;
            // Coordinates come in x, z pairs and each waypoint is named after its path and pair
            // index: Path("next0", 10, 0, 30, 0) makes next0.0 at (10, 1, 0) and next0.1 at (30,
            // 1, 0). An odd count of numbers throws.
            for (int i = 0; i < xz.Length; i += 2) Box(name + "." + i / 2, path, xz[i], 1, xz[i + 1], 1, 0.4f, 1, "Untagged", true);
            return path;
        }

        /// <summary>A traffic car looping its own three paths round a rectangle from (x, z).</summary>
        static void Traffic<T>(string name, float x, float z, float size) where T : MonoBehaviour, new()
        {
            var car = Box(name, null, x, 1, z + 5, 1.5f, 1, 1.5f, "Traffic");
            car.AddComponent<Rigidbody>();
            // dynamic lets one method fill next0, next and next1 on four script types; a type
            // without those fields fails at run time, not at compile time.
            dynamic script = car.AddComponent<T>();
            // For traffic1 (20, -15, size 30) the car starts at (20, 1, -10), next0 runs from (20,
            // 15) to (24, 15), next is at (24, -15) and next1 at (20, -15).
            script.next0 = Path(name + "next0", x, z + size, x + 4, z + size);
            script.next = Path(name + "next", x + 4, z);
            script.next1 = Path(name + "next1", x, z);
        }

        /// <summary>Vehicles 2 to 9 by the names the scripts find them by.</summary>
        static readonly string[] Cars = { "Passied", "Lolvo", "Lingo", "Van", "Tractor", "QuadBike", "Truck", "SUV" };

        /// <summary>The level's cars: as many as checkLevels lets the level choose.</summary>
        static int CarCount(int level)
        {
            // Level 1 has one car, 2-4 two, 5-7 three, 8-10 four, 11-12 five, 13-14 six, 15-16
            // seven and every higher level eight, the length of Cars; zero or a negative level
            // gives two.
            return level == 1 ? 1 : level <= 4 ? 2 : level <= 7 ? 3 : level <= 10 ? 4 : level <= 12 ? 5 : level <= 14 ? 6 : level <= 16 ? 7 : 8;
        }

        // One layout for every level: the train runs along +x from x = 0 (z = 0) past its stations,
        // each 80 long: indi at 40, the sign at 140, indi2 at 160, indi3 at 260 ... indi7 at 660,
        // and a stopSign at the end of indi7. The cars wait behind the carrier and drive onto it
        // from the back; at a station they drive off towards -z, over a row of endPosition markers.
        // Station triggers lie low, under the carrier's markers, so that a car's ray down meets
        // the marker first; waypoints stand at the train's height, under the rays it casts ahead.
        static void Level(int level)
        {
            // The HUD and its camera sit at (1000, 1000), away from the track, and the HUD camera
            // becomes the ray camera, so Game.Press turns every object's position into a screen
            // point through it.
            var hudCamera = Obj("Hud Camera", null, 1000, 1000, -10).AddComponent<Camera>();
            var hud = Obj("HUD", null, 1000, 1000, 0).transform;
            var mainCamera = MainCamera();
            rayCamera = hudCamera;
            // MainCamera placed it at z = -10; here it is moved behind the cab, which starts at
            // the origin facing +x.
            mainCamera.transform.position = new Vector3(-6, 2.5f, 0);
            var follow = mainCamera.AddComponent<SmoothFollowCSharp>();
            var controls = mainCamera.AddComponent<SmoothFollow>();
            var mapCamera = Obj("Map Camera", null, 0, 50, 0).AddComponent<Camera>();

            Obj("speedometer", hud, 0, 3.5f, 0).AddComponent<touchrace1>();
            var pause = Obj("pauseMenu", hud, 0, 0, 0).AddComponent<PauseMenuScript>();
            pause.HudCamera = hudCamera;
            pause.time = Obj("time", hud, 0, 4.5f, 0);
            pause.time.AddComponent<TextMesh>();
            pause.pausebutton = Box("pause", hud, -7.5f, 4.3f, 0, 1, 1, 0.1f);
            pause.pausedialog = Hide(Obj("pausedialog", hud, 0, 0, -1));
            foreach (var (button, x) in new[] { ("menu", -2f), ("restart", 0f), ("resume", 2f) }) Box(button, pause.pausedialog.transform, x, 0, 0, 1.4f, 1.4f, 0.1f);
            pause.soundOn = Box("soundOn", pause.pausedialog.transform, 0, -3.5f, 0, 1, 1, 0.1f);
            pause.soundOff = Box("soundOff", pause.pausedialog.transform, 0, -3.5f, 0, 1, 1, 0.1f);
            pause.loading = Hide(Obj("loading", hud, 0, 0, -2));
            pause.uiSprites = Enumerable.Range(1, 6).Select(i => Animated("levelSprite" + i, hud, -6 + i, 3.5f)).ToArray();

            var race = Sprite("race", hud, 7, -3.5f).AddComponent<touchrace>();
            race.Camra = hudCamera;
            Sprite("brake", hud, 5, -3.5f).AddComponent<touchbrake>().Camra = hudCamera;
            var horn = Sprite("horn", hud, -7, -3.5f).AddComponent<touchHorn>();
            horn.Camra = hudCamera;
            horn.adio = new AudioClip("horn");
            Sound(horn.gameObject, null);
            Sprite("camera", hud, 7, 3.5f).AddComponent<touchcamera>().Camra = hudCamera;
            var gear = Obj("gearButton", hud, 0, 0, 0).AddComponent<touchButton>();
            gear.Camra = hudCamera;
            gear.mapcam = mapCamera;
            gear.pauseDialog = pause.pausedialog;
            // Three gear sprites share one spot, all tagged gear, and only the first starts
            // visible.
            gear.gearPositions = Enumerable.Range(1, 3).Select(i => Sprite("gear" + i, hud, -5, -3.5f)).ToArray();
            foreach (var g in gear.gearPositions) g.tag = "gear";
            Hide(gear.gearPositions[1]);
            Hide(gear.gearPositions[2]);
            controls.steering = Sprite("steering", hud, -6, -1.5f, false);
            controls.handbreak = Sprite("handbrake", hud, 3, -3.5f, false);
            controls.horn = horn.gameObject;
            pause.hudobjects = new[] { race.gameObject, Find("brake"), horn.gameObject, Find("camera"), pause.pausebutton, controls.steering, controls.handbreak };
            Sprite("Parking", hud, 0, 2, false);
            Obj("background", hud, 0.5f, 0, 5, 16, 10, 1).AddComponent<SpriteRenderer>();
            Find("background").AddComponent<Multires>();
            Animated("score", hud, 4, 4.5f).gameObject.tag = "score";

            var cab = Box("cab1", null, 0, 1, 0, 1, 1, 1, "truck");
            // Turned 90 degrees about y, the cab's forward points along +x, the way the track
            // runs.
            cab.transform.rotation = Quaternion.Euler(0, 90, 0);
            cab.AddComponent<Rigidbody>();
            Sound(cab, "engine");
            follow.target = cab.transform;
            var train = cab.AddComponent<waypoints>();
            train.next0 = Path("next0", 10, 0, 30, 0);
            train.next = Path("next", 150, 0, 250, 0);
            // The waypoints stand at x = 10 and 30, 150 and 250, then every 100 from 350 to 650
            // and at 760, all at z = 0.
            train.next1 = Path("next1", 350, 0, 450, 0, 550, 0, 650, 0, 760, 0);
            train.uiSprites = Enumerable.Range(1, 7).Select(i => Animated("stationSprite" + i, hud, -8 + 2 * i, -4.7f)).ToArray();
            train.controls = new[] { Hide(Obj("control1", hud, -2, 2.5f, 0)).transform, Hide(Obj("control2", hud, 2, 2.5f, 0)).transform };
            // x = 80 + 100(i - 1), plus 20 from the second on: centres at 80, 200, 300 ... 700;
            // each box is 80 long, so indi spans 40 to 120 and indi7 660 to 740. Each tag equals
            // its name.
            for (int i = 1; i <= 7; i++) Box(i == 1 ? "indi" : "indi" + i, null, 80 + 100 * (i - 1) + (i > 1 ? 20 : 0), 0.41f, 0, 80, 0.22f, 2, i == 1 ? "indi" : "indi" + i, true);
            Animated("stopSignBoard", Box("sign", null, 140, 0.41f, 0, 2, 0.22f, 2, "sign", true).transform, 0, 3);
            // The stopSign spans x 738 to 739, just inside the end of indi7.
            Box("stopSign", null, 738.5f, 1, 0, 1, 3, 4, "stopSign");
            train.signals = new[] { Obj("signal1", null, 60, 3, -2), Obj("signal2", null, 150, 3, -2) };
            foreach (var signal in train.signals)
                for (int i = 0; i < 4; i++) Obj("light" + i, signal.transform, 0, i * 0.5f, 0).AddComponent<Light>();

            var change = Box("change", hud, 0, -1.5f, 0, 1.4f, 1.4f, 0.1f);
            Sound(change, null);
            var vehicleChange = change.AddComponent<VehicleChange>();
            vehicleChange.camera = hudCamera;
            vehicleChange.btnsound = new AudioClip("click");
            vehicleChange.unlock = Hide(Obj("unlock", hud, 0, 1, 0));
            train.changebtn = Hide(change);

            var stop = Obj("0", null, 0, 0, 0).transform;
            var fare = Animated("fare", hud, 6, 4.5f);
            for (int i = 0; i < 4; i++)
            {
                // Four men at x = 64, 66, 68, 70, z = 4, turned to face -z, each with one walk
                // target at z = 1; the inTrigger box, x 62 to 72 and z 1.5 to 2.5, lies between
                // men and targets.
                var man = Box("man" + (i + 1), stop, 64 + 2 * i, 1, 4, 0.5f, 1, 0.5f);
                man.transform.rotation = Quaternion.Euler(0, 180, 0);
                man.AddComponent<Animation>();
                man.AddComponent<Rigidbody>().isKinematic = true;
                var walker = man.AddComponent<followTrain>();
                walker.menWalkTargets = new[] { Obj("target" + (i + 1), null, 64 + 2 * i, 1, 1) };
                walker.uiSprite = fare;
            }
            Box("inTrigger", null, 67, 1, 2, 10, 2, 1, "Untagged", true);

            Traffic<waypoints1>("traffic1", 20, -15, 30);
            Traffic<waypoints2>("traffic2", -600, 600, 20);
            Traffic<waypoints3>("traffic3", 600, 600, 20);
            Traffic<waypoints4>("traffic4", 0, 1300, 20);

            // The carrier hangs 3 units behind the cab along its local -z, which the cab's 90
            // degree turn points along world -x.
            var carrier = Obj("carrier", cab.transform, 0, 0, -3);
            int cars = CarCount(level);
            // rear is the last startPosition's z in cab space, -3 - 2.5(cars - 1); with the cab at
            // the origin facing +x it is also that marker's world x. For three cars the markers
            // lie at x -3, -5.5 and -8, so rear is -8.
            float rear = -3 - 2.5f * (cars - 1);
            for (int i = 0; i < cars; i++) Box("startPosition", carrier.transform, 0, -0.4f, -2.5f * i, 2, 0.1f, 2, "startPosition");
            // The Truck comes last, as DriveScript hands its wheels' turn to rotate_me through a pref
            // that every car writes in turn while the Truck is the vehicle.
            foreach (int i in Enumerable.Range(0, cars).OrderBy(i => Cars[i] == "Truck"))
            {
                // Position and the LastCar tag depend on i, not on build order, so putting the
                // Truck last changes only the order cars are built in: for three cars they stand
                // at x -13, -15.5 and -18, and i = 2 is LastCar.
                var car = Box(Cars[i], null, rear - 5 - 2.5f * i, 1, 0, 1.5f, 1, 1.5f, i == cars - 1 ? "LastCar" : "Untagged");
                car.transform.rotation = Quaternion.Euler(0, -90, 0);
                car.AddComponent<Rigidbody>();
                Sound(car, null);
                var drive = car.AddComponent<DriveScript>();
                drive.crash = new AudioClip("crash");
                // Ten wheels cycle over four corners, (-0.5, -0.5), (0.5, -0.5), (-0.5, 0.5),
                // (0.5, 0.5), by w % 2 and w / 2 % 2; only the first four get a WheelCollider.
                drive.wheels = Enumerable.Range(0, 10).Select(w => Obj(Cars[i] + " wheel" + w, car.transform, w % 2 - 0.5f, -0.4f, w / 2 % 2 - 0.5f, 0.2f, 0.4f, 0.3f).transform).ToArray();
                foreach (var w in drive.wheels.Take(4)) w.gameObject.AddComponent<WheelCollider>();
                if (Cars[i] == "Truck") Obj("mixer", car.transform, 0, 0.5f, 0).AddComponent<rotate_me>();
                // One endPosition row per car, at z = -3, -6, -9 and so on, each spanning x 130 to
                // 780 beside the track.
                Box("endPosition", null, 455, 0.45f, -3 - 3 * i, 650, 0.1f, 2, "endPosition");
            }
            // trashCan at rear - 2 and Hardle at rear - 3.5 stand between the last start marker
            // and the first waiting car at rear - 5; for three cars, at -10, -11.5 and -13.
            Box("trashCan", Obj("trash", null, rear - 2, 0, 0).transform, 0, 0.3f, 0, 1, 0.2f, 1.4f, "trashCan");
            Box("Hardle", null, rear - 3.5f, 0.4f, 0, 0.5f, 0.8f, 1.4f, "Hardle");
            var raceOn = Sprite("raceOn", hud, -2.5f, -1.5f).AddComponent<RaceOn>();
            raceOn.Camra = hudCamera;
            // Passied is Cars[0], built for every car count, so Find always finds it.
            raceOn.Vehicle = Find("Passied");
            var release = Box("release", hud, 2.5f, -1.5f, 0, 1.4f, 1.4f, 0.1f);
            Sound(release, null);
            var convert = release.AddComponent<ConvertToTrain>();
            convert.camera = hudCamera;
            convert.btnSound = new AudioClip("click");
        }

    }
}
