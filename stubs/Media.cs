// Stand-in for the Unity engine's sound, animation, lights, text, sprites, the phone's vibrator
// and the Android Java bridge (UnityEngine). Nothing is heard or drawn: what would play, light
// up or be called is kept for the start to show, and sounds, vibration and Java calls are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A placeholder sound: a name only.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + (clip != null ? clip.name : ""));
        }

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip.name);
        }

        public void Stop() { isPlaying = false; }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played; "default" for the object's own.</summary>
        public string playing;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public void Play() { playing = "default"; }
        public void Play(string animation) { playing = animation; }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }
    }

    public class Light : Behaviour { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("vibrate"); }
    }

    public class AndroidJavaObject
    {
        readonly string path;
        public AndroidJavaObject(string path) { this.path = path; }

        string Print(string method, object[] args)
        {
            string call = path + "." + method + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a)) + ")";
            Console.WriteLine("android: " + call);
            return call;
        }

        public void Call(string methodName, params object[] args) { Print(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            string call = Print(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(call) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
