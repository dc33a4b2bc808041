// The host's part: starts the game at "Splash", turns the player's actions into input frame by
// frame, and shows objects and prefs. Actions: tap NAME, hold NAME SECONDS, slide NAME SECONDS,
// click NAME, key KEY [SECONDS], wait SECONDS, look NAME, prefs.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Keeps only the prefs path; the player, input, prefs and scene it drives live in static
    /// classes, so the constructor resets Player before setting anything up.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// 24 names in load order: Splash, Main Menu and Level Selection, then Level1 to Level20 at
        /// positions 3 to 22, then Game Over at 23.
        /// </summary>
        public static readonly string[] Levels = new[] { "Splash", "Main Menu", "Level Selection" }
            .Concat(Enumerable.Range(1, 20).Select(n => "Level" + n)).Concat(new[] { "Game Over" }).ToArray();

        readonly string prefsFile;

        /// <summary>
        /// Everything is set before Player.Load builds Splash, so the first scene's scripts already
        /// see the platform, screen size and saved prefs. A screen of 800x600 gives width 800 and
        /// height 600; a value without an x throws.
        /// </summary>
        public Game(string platform = null, string screen = null, string prefsFile = null)
        {
            Player.Reset();
            if (platform != null) Application.platform = Enum.Parse<RuntimePlatform>(platform);
            if (screen != null)
            {
                string[] size = screen.Split('x');
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
            }
            this.prefsFile = prefsFile;
            if (prefsFile != null && File.Exists(prefsFile))
                foreach (var line in File.ReadAllLines(prefsFile))
                {
                    // Each line is key, type and value split by tabs, as Save writes them; int and
                    // float are parsed, any other type keeps the text, and a line with fewer than
                    // three fields throws.
                    string[] f = line.Split('\t');
                    PlayerPrefs.values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
                }
            Player.levels = Levels;
            Player.build = name =>
            {
                Console.WriteLine("load " + name);
                Scenes.Build(name);
            };
            Player.Load("Splash");
        }

        public bool Over { get { return Player.quit; } }

        public void Save()
        {
            if (prefsFile == null) return;
            // Floats go through Format, which keeps three decimals, so 0.12345 is saved as 0.123
            // and reads back that way.
            File.WriteAllLines(prefsFile, PlayerPrefs.values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Format(p.Value)));
        }

        public void Do(string line)
        {
            // For "hold Play Button 1.5", rest is "Play Button 1.5", allButLast is "Play Button"
            // and last is 1.5; when the last word is not a number, last is 0, so "hold Play"
            // presses an empty name.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            string rest = string.Join(" ", words.Skip(1));
            string allButLast = string.Join(" ", words.Skip(1).Take(words.Length - 2));
            float last = words.Length > 1 && float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s : 0;
            switch (words[0])
            {
                case "tap": Press(rest, 0); break;
                case "hold": Press(allButLast, last); break;
                case "slide": Press(allButLast, last, true); break;
                case "click": Click(rest); break;
                // With three or more words the key is the second word and the last word its
                // seconds; with two, the rest is the key and it is pressed for a single frame.
                case "key": Key(words.Length > 2 ? words[1] : rest, last); break;
                case "wait": Frames(last, null); break;
                case "look": Look(rest); break;
                case "prefs":
                    foreach (var p in PlayerPrefs.values) Console.WriteLine(p.Key + " = " + Format(p.Value));
                    break;
                default: Console.WriteLine("unknown action: " + line); break;
            }
        }

        /// <summary>
        /// Frames are 0.02 s, so one second is 50 frames; zero or negative seconds give no frames.
        /// </summary>
        static int Count(float seconds) { return (int)Math.Round(seconds / 0.02); }

        /// <summary>Runs a frame with the input that set gives it, then clears the input.</summary>
        void Frame(Action set)
        {
            // After a quit every later frame is skipped; clearing the input after each frame keeps
            // the down and up flags to one frame.
            if (Player.quit) return;
            set?.Invoke();
            Player.Frame();
            Input.Clear();
        }

        void Frames(float seconds, Action set)
        {
            for (int i = Count(seconds); i > 0; i--) Frame(set);
        }

        /// <summary>A finger and the mouse button go down on the object, stay for the seconds, and come up,
        /// there or, when it slides, in the middle of the screen.</summary>
        void Press(string name, float seconds, bool slide = false)
        {
            var o = Scenes.Find(name);
            if (o == null) { Console.WriteLine("no " + name); return; }
            // The point is found once, through the scene's ray camera, or Camera.main in scenes
            // that set none.
            var camera = Scenes.rayCamera ?? Camera.main;
            Vector3 p = camera.WorldToScreenPoint(o.transform.position);
            // The lambdas capture p itself, not its value, so moving p to the screen centre below
            // makes the Moved and Ended frames touch there.
            Action touch(TouchPhase phase) => () =>
            {
                Input.mousePosition = p;
                Input.touches = new[] { new Touch { position = new Vector2(p.x, p.y), phase = phase } };
            };
            // A tap is two frames, Began then Ended; hold adds Count(seconds) Stationary frames
            // between them, and slide adds one Moved frame more.
            Frame(() => { touch(TouchPhase.Began)(); Input.mouseButtonDown = true; });
            Frames(seconds, touch(TouchPhase.Stationary));
            if (slide)
            {
                p = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                Frame(touch(TouchPhase.Moved));
            }
            Frame(() => { touch(TouchPhase.Ended)(); Input.mouseButtonUp = true; });
        }

        void Click(string name)
        {
            // The frame before lets the scene settle; the button is taken only from an active
            // object, so one under a hidden parent reports no button.
            Frame(null);
            var o = Scenes.Find(name);
            var button = o != null && o.activeInHierarchy ? o.GetComponent<Button>() : null;
            if (button == null) { Console.WriteLine("no button " + name); return; }
            // onClick is called directly, not through a ray, and its exceptions are printed so
            // later actions still run.
            try { button.onClick(); }
            catch (Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " (" + name + ".onClick)"); }
            Frame(null);
        }

        void Key(string name, float seconds)
        {
            var key = Enum.Parse<KeyCode>(name, true);
            Frame(() => { Input.keysDown.Add(key); Input.keysHeld.Add(key); });
            // The first frame counts as held too, so "key Space 1" makes 50 frames in all and zero
            // seconds still makes one.
            for (int i = Count(seconds) - 1; i > 0; i--) Frame(() => Input.keysHeld.Add(key));
        }

        /// <summary>Prints the object: active or not, its position, and each component's public state.</summary>
        void Look(string name)
        {
            var o = Scenes.Find(name);
            if (o == null) { Console.WriteLine("no " + name); return; }
            Console.WriteLine(o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + " at " + o.transform.position + ", tag " + o.tag);
            foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                // Members declared on Component, UnityEngine.Object or object are left out;
                // indexers, methods and events map to null and are dropped.
                var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                    .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(object))
                    .Select(m => m is FieldInfo f ? m.Name + "=" + Format(f.GetValue(c))
                        : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? m.Name + "=" + Format(p.GetValue(c)) : null)
                    .Where(m => m != null);
                Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
            }
        }

        static string Format(object v)
        {
            if (v == null) return "null";
            // Unity objects print by name before the enumerable test, and strings are kept out of
            // it so they are not printed char by char; 2.5f prints as 2.5 and 1f as 1.
            if (v is UnityEngine.Object u) return u.name;
            if (v is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
            if (v is Delegate d) return d.Method.Name;
            if (v is Quaternion q) return q.eulerAngles.ToString();
            if (v is IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
            return v.ToString();
        }
    }
}
