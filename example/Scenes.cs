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
    public static class Scenes
    {
        /// <summary>The camera that the scene's scripts cast their rays from.</summary>
        public static Camera rayCamera;
        static readonly List<GameObject> built = new List<GameObject>();

        /// <summary>The scene's object of that name, the active one first.</summary>
        public static GameObject Find(string name)
        {
            return built.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        }

        public static void Build(string name)
        {
            built.Clear();
            rayCamera = null;
            if (name == "Splash") Obj("splash", null, 0, 0, 0).AddComponent<splash>();
            if (name == "Main Menu") MainMenu();
            if (name == "Level Selection") LevelSelection();
            if (name == "Game Over") GameOver();
        }

        static GameObject Obj(string name, Transform parent, float x, float y, float z, float sx = 1, float sy = 1, float sz = 1)
        {
            var o = new GameObject(name);
            o.transform.SetParent(parent, false);
            o.transform.localPosition = new Vector3(x, y, z);
            o.transform.localScale = new Vector3(sx, sy, sz);
            built.Add(o);
            return o;
        }

        static GameObject Box(string name, Transform parent, float x, float y, float z, float sx, float sy, float sz, string tag = "Untagged", bool trigger = false)
        {
            var o = Obj(name, parent, x, y, z, sx, sy, sz);
            o.tag = tag;
            o.AddComponent<Collider>().isTrigger = trigger;
            return o;
        }

        static GameObject Hide(GameObject o)
        {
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
                var level = Box("Level" + (i + 1), (i < 10 ? selection.page1 : selection.page2).transform, -6 + 3 * (i % 5), 1.5f - 3 * (i / 5 % 2), 0, 2, 2, 0.1f);
                Obj("lock" + (i + 1), level.transform, 0, 0, -0.5f, 0.5f, 0.5f, 1);
                var button = level.AddComponent<LevelSelectionButton>();
                button.maincamera = camera;
                Click(level, button.GetName);
                selection.levelButton[i] = level.GetComponent<Button>();
            }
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
    }
}
