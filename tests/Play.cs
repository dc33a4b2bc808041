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

    /// <summary>Runs the actions and returns what they printed.</summary>
    public string Do(params string[] actions)
    {
        output.GetStringBuilder().Clear();
        foreach (var a in actions) game.Do(a);
        return output.ToString();
    }

    public static GameObject Object(string name) { return Scenes.Find(name); }
}
