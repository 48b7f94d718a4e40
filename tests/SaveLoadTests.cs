/*
 * Checks that saving writes save.json in the run's folder and that a later run loads it back. A
 * second Game.Start with the same folder resets the engine but keeps the file, so values reappear
 * only if they were saved. A lower score must not overwrite a saved best, and a run with no file
 * must begin with new-game defaults.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    // A save, then a load in a new run, gives every saved value back to fresh objects.
    [Fact]
    public void SavedGameComesBackInANewRun()
    {
        string folder = Game.Start();
        // Index 0 sets 1280x720 before the save, so the load can prove the mode was restored.
        Game.Play("wait 0.1", "click PlayButton", "type NameInput Ann", "click OKButton", "click SettingsButton", "pick ResolutionDropdown 0");
        StatTracker.instance.bread = 3;
        StatTracker.instance.totalScore = 120;
        Scenes.Scores[0].score = 40;
        Scenes.Scores[7].score = 70;
        Scenes.Dialogues[1].dialogue = true;
        DataPersistenceManager.Instance.SaveGame();
        Assert.True(File.Exists(Path.Combine(folder, "save.json")));

        // Same folder, new run: the wait lets the load run before the checks.
        Game.Start(folder);
        Game.Play("wait 0.1");
        Assert.Equal("Ann", GameManager.instance.name);
        Assert.Equal(3, StatTracker.instance.bread);
        Assert.Equal(120, StatTracker.instance.totalScore);
        Assert.Equal(40, Scenes.Scores[0].score);
        Assert.Equal(70, Scenes.Scores[7].score);
        Assert.True(Scenes.Dialogues[1].dialogue);
        Assert.Equal(0.5f, SaveAudio.instance.bgmValue);
        Assert.True(Scenes.Mixers[0].GetFloat("BgmVolume", out float decibels));
        // 0.5 on the slider becomes 20·log10(0.5) ≈ −6.02 dB on the mixer.
        Assert.Equal(-6.02f, decibels, 0.01f);
        Assert.Equal((1280, 720), (Screen.width, Screen.height));

        // A save in a run where no mode was picked keeps the saved one.
        DataPersistenceManager.Instance.SaveGame();
        Game.Start(folder);
        Game.Play("wait 0.1");
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
    }

    [Fact]
    public void LowerScoreNeverReplacesTheSavedBest()
    {
        string folder = Game.Start();
        Game.Play("wait 0.1");
        Scenes.Scores[1].score = 70;
        DataPersistenceManager.Instance.SaveGame();
        // The second save offers 10 against the stored 70.
        Scenes.Scores[1].score = 10;
        DataPersistenceManager.Instance.SaveGame();

        Game.Start(folder);
        Game.Play("wait 0.1");
        Assert.Equal(70, Scenes.Scores[1].score);
    }

    [Fact]
    public void NoSaveFileStartsANewGame()
    {
        Game.Start();
        // These are written before the load runs. With no file, the load replaces them with
        // new-game values, including a 0.5 effects volume.
        Scenes.Scores[0].score = 40;
        Scenes.Dialogues[0].dialogue = true;
        Game.Play("wait 0.1");
        Assert.Equal("", GameManager.instance.name);
        Assert.Equal(0, Scenes.Scores[0].score);
        Assert.False(Scenes.Dialogues[0].dialogue);
        Assert.Equal(0.5f, SaveAudio.instance.sfxValue);
    }
}
