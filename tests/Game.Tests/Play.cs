using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the game on a new device: no objects, empty prefs, signed out,
/// an unpaid store, and the log of what the stand-ins showed.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly List<string> log = new List<string>();

    protected Play()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Lang.Get = null;
        PlayFabClientAPI.ForgetAllCredentials();
        UnityPurchasing.paysForTests = false;
        Application.logMessageReceived += Logged;
    }

    public void Dispose() => Application.logMessageReceived -= Logged;

    void Logged(string condition, string stackTrace, LogType type) => log.Add(condition);

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>Runs frames until the condition holds, or fails after the given number.</summary>
    protected static void FramesUntil(Func<bool> condition, int limit = 400)
    {
        for (int i = 0; i < limit && !condition(); i++)
            Host.Frames(1);
        Assert.True(condition(), "not reached in " + limit + " frames");
    }

    /// <summary>Root, then the Game scene as the Menu's Play starts it, with these prefs.</summary>
    protected static GameManagerScript StartGame(params string[] prefs)
    {
        Run(prefs.Select(p => "pref " + p).ToArray());
        Run("load Root", "frames 1", "load Game", "frames 1");
        return Find("GameControlObject").GetComponent<GameManagerScript>();
    }

    /// <summary>A game in which no first-time hint stops play.</summary>
    protected static GameManagerScript StartGameWithoutHints(params string[] prefs) =>
        StartGame(new[] { "greenInsShowed true", "redInsShowed true", "blueInsShowed true", "blackYellowInsShowed true",
            "purpleInsShowed true", "redHeartInsShowed true" }.Concat(prefs).ToArray());

    protected static GameObject[] Squares() => GameObject.FindGameObjectsWithTag("Square");

    /// <summary>Waits for the game's next spawn and gives the boxes it made.</summary>
    protected static GameObject[] NextSpawn()
    {
        var before = Squares();
        FramesUntil(() => Squares().Except(before).Any());
        return Squares().Except(before).ToArray();
    }

    protected static int Hearts() => new[] { "heart_1", "heart_2", "heart_3" }.Count(h => Find(h) != null);
}
