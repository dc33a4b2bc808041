// Drives the start (example/) as a player would and reads what it prints.
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Game game;

    public Play(string platform = null, string screen = null)
    {
        Console.SetOut(output);
        game = new Game(platform, screen);
    }

    /// <summary>Everything printed since the run began.</summary>
    public string All { get { return output.ToString().Replace("\r", ""); } }

    /// <summary>Runs the actions and returns what they printed.</summary>
    public string Do(params string[] actions)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var a in actions) game.Do(a);
        return output.ToString().Substring(start).Replace("\r", "");
    }

    /// <summary>A new run from the splash into the level, unlocked for it.</summary>
    public static Play InLevel(int level, string platform = null, string screen = null)
    {
        var play = AtLevelSelection(level, platform, screen);
        if (level > 10) play.Do("tap right");
        play.Do("click Level" + level, "wait 0.02");
        return play;
    }

    /// <summary>Drives each of the level's cars onto the carrier, until the train is the vehicle.</summary>
    public Play Loaded()
    {
        for (int i = 0; i < 40 && PlayerPrefs.GetInt("Vehicle") != 1; i++) Do("hold race 3");
        return this;
    }

    /// <summary>Runs the loaded train to the first station and holds it there while the passengers board.</summary>
    public Play Boarded()
    {
        Do("hold race 8", "wait 4", "hold brake 4");
        return this;
    }

    /// <summary>Runs the action until the condition holds, a hundred times at the most.</summary>
    public string Until(Func<bool> condition, string action)
    {
        string output = "";
        for (int i = 0; i < 100 && !condition(); i++) output += Do(action);
        Assert.True(condition());
        return output;
    }

    public static T Script<T>(string name) { return Object(name).GetComponent<T>(); }
    public static string Text(string name) { return Script<TextMesh>(name).text; }
    public static string Playing(string name) { return Script<Animation>(name).playing; }

    public static GameObject Object(string name) { return Scenes.Find(name); }

    /// <summary>A new run through the splash and the menu's Play into the level selection.</summary>
    public static Play AtLevelSelection(int unlocked = 0, string platform = null, string screen = null)
    {
        var play = new Play(platform, screen);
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
        Player.Load(scene);
        return play;
    }
}
