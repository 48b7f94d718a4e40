using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with a fresh save folder, and plays typed input.</summary>
static class Game
{
    public static string Start(string saveFolder = null)
    {
        Engine.Reset();
        Application.persistentDataPath = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Engine.Load("MainMenu");
        return Application.persistentDataPath;
    }

    /// <summary>Plays commands that print nothing when they work.</summary>
    public static void Play(params string[] lines)
    {
        foreach (string line in lines) Assert.Equal("", Player.Do(line));
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Reads a field the Inspector shows but the script keeps private.</summary>
    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
}
