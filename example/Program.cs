// Starts the game as Unity would: registers its scenes, loads the first, then plays typed commands, one a line.
using System;
using System.IO;
using UnityEngine;

Application.persistentDataPath = args.Length > 0 ? args[0]
    : Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(AppContext.BaseDirectory, "save");
if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out int seed)) UnityEngine.Random.InitState(seed);
Scenes.Register();
Engine.Load("MainMenu");
string line;
while ((line = Console.ReadLine()) != null)
{
    string output = Player.Do(line);
    if (output != "") Console.WriteLine(output);
}
