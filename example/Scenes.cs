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
    }
}
