// Drives the start (example/) as a player would and reads what it prints.
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly StringWriter output = new StringWriter();
    public readonly Game game;

    public Play(string platform = null, string screen = null)
    {
        Console.SetOut(output);
        game = new Game(platform, screen);
    }

    /// <summary>Runs the actions and returns what they printed.</summary>
    public string Do(params string[] actions)
    {
        output.GetStringBuilder().Clear();
        foreach (var a in actions) game.Do(a);
        return output.ToString();
    }

    public static GameObject Object(string name) { return Scenes.Find(name); }

    /// <summary>A new run through the splash and the menu's Play into the level selection.</summary>
    public static Play AtLevelSelection(int unlocked = 0)
    {
        var play = new Play();
        if (unlocked > 0) PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        play.Do("wait 10.1", "click Play", "wait 2.1");
        return play;
    }

    /// <summary>A new run with the prefs a level leaves, in the scene the level loads.</summary>
    public static Play After(string scene, string gameOver, int level, int unlocked = 1)
    {
        var play = new Play();
        PlayerPrefs.SetString("GameOver", gameOver);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        play.output.GetStringBuilder().Clear();
        Player.Load(scene);
        return play;
    }
}
