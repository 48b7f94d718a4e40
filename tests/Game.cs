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

    /// <summary>A new player starts the tutorial and clicks through its panels.</summary>
    public static void Tutorial()
    {
        NewPlayer();
        Play("click TutorialButton", "tap", "tap", "tap");
    }

    /// <summary>Waits for a bread that a tray ordered and drags it onto that tray.</summary>
    public static void Serve() => Carry<BreadScript>(bread =>
        UnityEngine.Object.FindObjectsOfType<CustomerOrderScript>().FirstOrDefault(tray => tray.tag == bread.tag)?.transform);

    /// <summary>Waits for a utensil and drags it into the dishwasher.</summary>
    public static void Wash() => Carry<UtensilScript>(utensil => GameObject.Find("Dishwasher").transform);

    static void Carry<T>(Func<T, Transform> target) where T : Component
    {
        for (int i = 0; i < 60; i++, Play("wait 0.5"))
            foreach (T item in UnityEngine.Object.FindObjectsOfType<T>())
            {
                Transform to = target(item);
                if (to == null) continue;
                Drag(item, to.position);
                return;
            }
        throw new Xunit.Sdk.XunitException($"no {typeof(T).Name} to carry came out");
    }

    public static void Drag(Component item, Vector3 to) =>
        Play(FormattableString.Invariant($"drag {item.transform.position.x} {item.transform.position.y} {to.x} {to.y}"));

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Reads a field the Inspector shows but the script keeps private.</summary>
    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
}
