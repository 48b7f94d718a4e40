using System.IO;
using UnityEngine;
using Xunit;

public class DayTests
{
    // A won tutorial day shows its score, keeps it as the best, saves, stops time and adds to the stats.
    [Fact]
    public void WonDayKeepsTheScoreAndSaves()
    {
        Game.Start();
        Game.Tutorial();
        Game.Serve();
        Game.Wash();
        Game.Play("wait 60");

        int score = GameManager.instance.totalScore;
        Assert.True(score >= 20);
        Assert.Equal(score.ToString(), Game.Find<TMPro.TMP_Text>("WinScore").text);
        Assert.Equal(score, Scenes.Scores[0].score);
        Assert.Contains($"\"tutorialScore\": {score}", File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, StatTracker.instance.bread);
        Assert.Equal(1, StatTracker.instance.tools);
        Assert.Equal(score, StatTracker.instance.totalScore);
    }

    // A day under the goal is lost; each customer who left costs 20 plus the curve value, and the
    // second day's stats count only that day's bread.
    [Fact]
    public void LostDayPaysForLeftCustomersAndCountsOnlyItsOwnBread()
    {
        Game.Start();
        Game.Tutorial();
        Game.Serve();
        Game.Wash();
        Game.Play("wait 60", "click MenuButton", "click PlayButton", "click Level1_1", "tap", "tap", "tap");
        Assert.Equal("Level", Engine.scene);
        Game.Serve();
        Game.Wash();
        Game.Play("wait 90");

        GameManager game = GameManager.instance;
        Assert.True(game.leftCustomers > 0);
        Assert.Equal((int)game.points - game.leftCustomers * 40, game.totalScore);
        Assert.Equal(game.totalScore.ToString(), Game.Find<TMPro.TMP_Text>("LoseScore").text);
        Assert.Null(GameObject.Find("WinPanel"));
        Assert.Equal(0, Scenes.Scores[1].score);
        Assert.Equal(2, StatTracker.instance.bread);
        Assert.Equal(2, StatTracker.instance.tools);
        Assert.Equal(game.leftCustomers, StatTracker.instance.customers);
    }
}
