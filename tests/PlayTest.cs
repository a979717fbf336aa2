using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays commands through the start, as a player would, and reads what the scene holds.
/// </summary>
public abstract class PlayTest
{
    protected PlayTest()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    /// <summary>Runs the commands and returns what the player was shown.</summary>
    protected static string Play(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter shown = new StringWriter();
        Console.SetOut(shown);
        try
        {
            foreach (string line in lines)
                Program.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return shown.ToString();
    }

    protected static GameObject Obj(string name) => StandIn.Find(name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    protected static bool Shown(string name) => Obj(name).activeInHierarchy;

    protected static bool Frozen() => Get<Rigidbody>("Player").isKinematic;
}
