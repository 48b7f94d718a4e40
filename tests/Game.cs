using System;
using System.Linq;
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

    /// <summary>Enters a name on the menu, as a new player does.</summary>
    public static void NewPlayer() => Play("wait 0.1", "click PlayButton", "type NameInput Ann", "click OKButton");

    /// <summary>A player whose name and tutorial score are saved.</summary>
    public static void SavedPlayer()
    {
        NewPlayer();
        Scenes.Scores[0].score = 50;
        DataPersistenceManager.Instance.SaveGame();
    }

    /// <summary>A saved player goes from the menu through the level select and the dialogue into the level.</summary>
    public static void ToLevel()
    {
        SavedPlayer();
        Play("click PlayButton", "click Level1_1", "tap", "tap", "tap", "wait 0.1");
    }

    /// <summary>A new player starts the tutorial and clicks through its panels.</summary>
    public static void Tutorial()
    {
        NewPlayer();
        Play("click TutorialButton", "tap", "tap", "tap");
    }

    /// <summary>Waits for a bread that a tray ordered and drags it onto that tray.</summary>
    public static CustomerOrderScript Serve() => Carry((bread, tray) => tray.tag == bread.tag);

    /// <summary>Waits for a bread that a tray did not order and drags it onto that tray.</summary>
    public static CustomerOrderScript Misserve() => Carry((bread, tray) => tray.tag != bread.tag);

    /// <summary>Waits for a utensil and drags it into the dishwasher.</summary>
    public static void Wash()
    {
        UtensilScript utensil = Await<UtensilScript>();
        Drag(utensil, GameObject.Find("Dishwasher").transform.position);
    }

    static CustomerOrderScript Carry(Func<BreadScript, CustomerOrderScript, bool> fits)
    {
        (BreadScript bread, CustomerOrderScript tray) = Await(() =>
            (from bread in UnityEngine.Object.FindObjectsOfType<BreadScript>()
             from tray in UnityEngine.Object.FindObjectsOfType<CustomerOrderScript>()
             where fits(bread, tray)
             select (bread, tray)).FirstOrDefault(), "bread to carry");
        Drag(bread, tray.transform.position);
        return tray;
    }

    /// <summary>Waits until the oven has put out one of these.</summary>
    public static T Await<T>() where T : Component => Await(() => UnityEngine.Object.FindObjectOfType<T>(), typeof(T).Name);

    /// <summary>Plays on, half a second at a time for up to 30 s, until there is something to find.</summary>
    static T Await<T>(Func<T> find, string what)
    {
        for (int i = 0; i < 60; i++, Play("wait 0.5"))
            if (find() is T found && !found.Equals(default(T))) return found;
        throw new Xunit.Sdk.XunitException($"no {what} came out");
    }

    public static void Drag(Component item, Vector3 to) =>
        Play(FormattableString.Invariant($"drag {item.transform.position.x} {item.transform.position.y} {to.x} {to.y}"));

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Reads a field the Inspector shows but the script keeps private.</summary>
    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
}
