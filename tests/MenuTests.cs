/*
 * Drives the main menu, its panels, the level select, the audio manager and the background through
 * the Game helpers. Each test starts a fresh run with its own save folder and sends typed commands
 * with Game.Play. It then checks scene objects, the persistent managers and the shared Scenes
 * tables of scores and dialogue flags. Tests that need a player call Game.NewPlayer or
 * Game.SavedPlayer first. Values are written straight into StatTracker or Scenes, followed by a
 * click, a save or a wait, so the menu acts on them before the asserts.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
    /// <summary>
    /// Looks the object up by name through Game.Find, so it must be in the scene at the moment of
    /// the call.
    /// </summary>
    static string Text(string name) => Game.Find<TMP_Text>(name).text;

    // Each persistent manager comes up once, survives scene loads, and its menu copy destroys itself.
    [Fact]
    public void MenuComesUpWithItsManagersOnceAndItsMusic()
    {
        Game.Start();
        // The short wait lets the menu finish starting before its buttons and music are read.
        Game.Play("wait 0.1");
        Assert.Contains("PlayButton", Player.Show());
        AudioSource music = AudioManager.instance.CheckBGM();
        Assert.True(music.isPlaying);
        Assert.Equal("MenuMusic", music.clip.name);

        // The instances are kept before the trip to LevelSelect and back. The reference comparison
        // below then shows the same objects survived, and the Single check shows that no second
        // copy of any manager stayed.
        Object[] managers = { AudioManager.instance, GameManager.instance, StatTracker.instance, DataPersistenceManager.Instance, SaveAudio.instance, ScoreSOSave.instance, DialogueSOSave.instance };
        // Play leaves the menu only for a saved name with a non-zero tutorial score, which
        // SavedPlayer provides.
        Game.SavedPlayer();
        Game.Play("click PlayButton", "click BackButton", "wait 0.1");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(managers, new Object[] { AudioManager.instance, GameManager.instance, StatTracker.instance, DataPersistenceManager.Instance, SaveAudio.instance, ScoreSOSave.instance, DialogueSOSave.instance });
        Assert.All(managers, manager => Assert.Single(Object.FindObjectsOfType<MonoBehaviour>(), b => b.GetType() == manager.GetType()));
    }

    // Play goes on only with a saved name and a non-zero tutorial score; otherwise it asks for a name.
    [Fact]
    public void PlayNeedsANameAndATutorialScore()
    {
        Game.Start();
        Game.Play("wait 0.1", "click PlayButton");
        Assert.NotNull(GameObject.Find("NameInput"));
        Game.Play("type NameInput Ann", "click OKButton");
        DataPersistenceManager.Instance.SaveGame();
        // The name is saved but the tutorial score is still 0, so the click keeps the menu.
        Game.Play("click PlayButton");
        Assert.Equal("MainMenu", Engine.scene);

        // Index 0 holds the tutorial score; 50 is just a non-zero value.
        Scenes.Scores[0].score = 50;
        DataPersistenceManager.Instance.SaveGame();
        Game.Play("click PlayButton");
        Assert.Equal("LevelSelect", Engine.scene);
    }

    // An empty name does nothing; a name starts a new game and hides the field and its button.
    [Fact]
    public void NameStartsANewGame()
    {
        Game.Start();
        Game.Play("wait 0.1", "click PlayButton");
        // These values are set before the first click so the test can tell whether a click cleared
        // them. An empty name leaves 90 in place and the OK button shown.
        Scenes.Scores[3].score = 90;
        Scenes.Dialogues[2].dialogue = true;
        SaveAudio.instance.bgmValue = 0.1f;
        Game.Play("click OKButton");
        Assert.Equal(90, Scenes.Scores[3].score);
        Assert.NotNull(GameObject.Find("OKButton"));

        Game.Play("type NameInput Ann", "click OKButton");
        Assert.Equal(0, Scenes.Scores[3].score);
        Assert.False(Scenes.Dialogues[2].dialogue);
        // A new game puts the music volume back to 0.5 from the 0.1 set above.
        Assert.Equal(0.5f, SaveAudio.instance.bgmValue);
        Assert.Equal(("Ann", "Ann"), (GameManager.instance.name, StatTracker.instance.name));
        Assert.Null(GameObject.Find("NameInput"));
        Assert.Null(GameObject.Find("OKButton"));
    }

    [Fact]
    public void StatsPanelShowsTheNameAndLifetimeTotals()
    {
        Game.Start();
        Game.NewPlayer();
        // The stats are written after NewPlayer and before the panel opens, so the panel shows
        // these numbers beside the typed name.
        StatTracker.instance.totalScore = 75;
        StatTracker.instance.bread = 4;
        StatTracker.instance.tools = 2;
        StatTracker.instance.customers = 1;
        Game.Play("click StatsButton");
        Assert.Equal(new[] { "Ann", "Total Points Gained 75", "Total Bread Served 4", "Total Utensils cleaned 2", "Total Customers Left 1" },
            new[] { "NameText", "PointStat", "BreadStat", "ToolStat", "CustomerStat" }.Select(Text));
    }

    // An icon unlocks once its ticked condition is met by the lifetime stats; hovering shows its text.
    [Fact]
    public void AchievementsUnlockFromTheLifetimeStats()
    {
        Game.Start();
        Game.NewPlayer();
        // Nine is one below the ten the bread achievement asks for. The name achievement already
        // shows unlocked after NewPlayer typed a name.
        StatTracker.instance.bread = 9;
        Game.Play("click AchievementsButton");
        Assert.Equal("NameAchievement", Game.Find<Image>("NameAchievement").sprite.name);
        Assert.Equal("Locked", Game.Find<Image>("BreadAchievement").sprite.name);

        StatTracker.instance.bread = 10;
        // The wait lets the icons catch up with the new count before the hover reads the
        // description.
        Game.Play("wait 0.1", "hover BreadAchievement");
        Assert.Equal("BreadAchievement", Game.Find<Image>("BreadAchievement").sprite.name);
        Assert.Equal("Serve 10 bread.", Text("AchievementText"));
    }

    [Fact]
    public void DescriptionShowsOnPressAndLabelsGetTheirText()
    {
        Game.Start();
        Game.Play("wait 0.1", "click AchievementsButton", "press OvenInfo");
        Assert.Equal("The oven bakes bread, and now and then a utensil to wash.", Text("AchievementText"));
        Assert.Equal("Welcome to the bakery!", Text("Title"));
    }

    // The dropdown lists the modes at the current refresh rate with the current one chosen; a pick sets the screen.
    [Fact]
    public void ResolutionDropdownListsAndSetsModes()
    {
        Game.Start();
        Game.Play("wait 0.1", "click SettingsButton");
        TMP_Dropdown dropdown = Game.Find<TMP_Dropdown>("ResolutionDropdown");
        // Three modes are listed at 60 Hz. Index 1, 1920x1080, is selected as the current mode.
        Assert.Equal(new[] { "1280x720 60 Hz", "1920x1080 60 Hz", "2560x1440 60 Hz" }, dropdown.options);
        Assert.Equal(1, dropdown.value);

        // Index 2 picks the third entry, so the screen becomes 2560x1440.
        Game.Play("pick ResolutionDropdown 2");
        Assert.Equal((2560, 1440), (Screen.width, Screen.height));
    }

    // OpenPanel shows only its own panel; a type with no panel leaves all closed.
    [Fact]
    public void PanelsOpenAndClose()
    {
        Game.Start();
        Game.Play("wait 0.1", "click StatsButton");
        PanelControlSystem panels = Object.FindObjectOfType<PanelControlSystem>();
        // One letter per panel in the order of _panels: "o" when active, "-" when not. For
        // example, "o--" means only the first panel is open.
        string Open() => string.Concat(panels._panels.Select(panel => panel.screen.activeSelf ? "o" : "-"));
        Assert.Equal("o--", Open());
        Game.Play("click SettingsButton");
        Assert.Equal("-o-", Open());
        panels.ClosePanel(PanelType.Settings);
        Assert.Equal("---", Open());
        panels.OpenAllPanels();
        Assert.Equal("ooo", Open());
        // The close button shuts all three panels, not only the last one opened.
        Game.Play("click CloseButton");
        Assert.Equal("---", Open());

        panels.OpenAllPanels();
        // No panel has type 3. OpenPanel returns null and still leaves all three closed, even
        // though they were all open before.
        Assert.Null(panels.OpenPanel((PanelType)3));
        Assert.Equal("---", Open());
    }

    // A level button opens with the level before it; the chapter only when all five of its levels are done, not four.
    [Fact]
    public void LevelSelectUnlocksByScores()
    {
        Game.Start();
        Game.SavedPlayer();
        // Scores[i] is Level1_i's score, and Level1_i opens when Scores[i-1] is non-zero. Levels 1
        // to 4 open, with level 1 opened by the tutorial's 50, while Scores[4] is 0 and keeps
        // Level1_5 shut. The chapter also stays shut although Scores[5] is 500.
        foreach (int level in new[] { 1, 2, 3, 5 }) Scenes.Scores[level].score = 100 * level;
        DataPersistenceManager.Instance.SaveGame();
        Game.Play("click PlayButton");
        Assert.Equal(new[] { true, true, true, true, false }, new[] { 1, 2, 3, 4, 5 }.Select(i => Game.Find<Button>($"Level1_{i}").interactable));
        Assert.False(Game.Find<Button>("Chapter1").interactable || Scenes.Chapter1Complete.enabled);
        // Level1_3's score display shows Scores[3], which is 100 × 3.
        Assert.Equal(300, Game.Find<ChapterScoreManager>("Level1_3").score);

        Scenes.Scores[4].score = 400;
        DataPersistenceManager.Instance.SaveGame();
        // Going back and in again rebuilds the level select, so it reads the new Scores[4].
        Game.Play("click BackButton", "click PlayButton");
        Assert.True(Game.Find<Button>("Chapter1").interactable);
        Assert.True(Scenes.Chapter1Complete.enabled);
    }

    // Effects, clips and one-shots play through their sources; pause and stop work.
    [Fact]
    public void SoundsPlayThroughTheThreeSources()
    {
        Game.Start();
        Game.Play("wait 0.1");
        AudioManager audio = AudioManager.instance;
        // Music comes from CheckBGM; the effects and clip sources are private fields read by
        // reflection.
        AudioSource music = audio.CheckBGM(), effects = Game.Field<AudioSource>(audio, "SfxSource"), clips = Game.Field<AudioSource>(audio, "clipSource");
        var bell = new AudioClip("Bell");
        audio.Play(bell);
        audio.PauseSFX();
        Assert.Equal((bell, false, true), (effects.clip, effects.isPlaying, effects.isPaused));
        audio.UnPauseSFX();
        Assert.True(effects.isPlaying);
        audio.StopSFX();
        Assert.False(effects.isPlaying || effects.isPaused);

        audio.PlayClip(bell);
        Assert.True(clips.isPlaying);
        audio.PauseClip(bell);
        // A one-shot is still recorded on the clip source while that source is paused.
        audio.PlayOneShot(bell);
        Assert.Equal((false, true, bell), (clips.isPlaying, clips.isPaused, clips.oneShots.Last()));

        audio.PlayLevelBackground();
        audio.PauseBGM();
        Assert.Equal(("LevelMusic", false), (music.clip.name, music.isPlaying));
        // Switching to the menu music restarts playback after PauseBGM.
        audio.PlayMainBackground();
        Assert.Equal(("MenuMusic", true), (music.clip.name, music.isPlaying));
    }

    [Fact]
    public void BackgroundFillsTheCameraView()
    {
        Game.Start();
        Game.Play("wait 0.1");
        Vector3 size = Game.Find<SpriteRenderer>("Background").bounds.size;
        // The view is 10 units tall at a 1920:1080 aspect, so it is 10 × 1920 / 1080 ≈ 17.778
        // units wide.
        Assert.Equal(10f * 1920 / 1080, size.x, 3);
        Assert.Equal(10f, size.y, 3);
    }
}
