/*
 * Resets the engine, PlayerPrefs, the random seed and the recorded leaderboard scores before each
 * test, and gives tests helpers to find objects, run frames and capture console output.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The stand-in's engine and PlayerPrefs are static, as the engine's are: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>
    /// xUnit creates a new instance for every test, so this runs before each one and no state
    /// carries between tests.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // A fixed seed makes spawn choices the same on every run.
        UnityEngine.Random.InitState(1);
        PlayGamesPlatform.Instance.scores.Clear();
    }

    protected static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    protected static void Run(GameScene scene, float seconds)
    {
        // Rounds to whole frames at 60 per second: 0.1 s is 6 frames, 2.9 s is 174, and anything
        // under 1/120 s runs none.
        for (int n = (int)MathF.Round(seconds * 60); n > 0; n--) scene.Frame();
    }

    protected static string Output(Action action)
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        // The previous writer is restored even if the action throws.
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }
}
