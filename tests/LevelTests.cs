using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests
{
    static AudioSource Clips => Game.Field<AudioSource>(AudioManager.instance, "clipSource");

    // Blocks play in order, a letter a frame beside the character (the mask where none); after the last the level loads.
    [Fact]
    public void DialoguePlaysItsBlocksInOrderThenLoadsTheLevel()
    {
        Game.Start();
        Game.SavedPlayer();
        Game.Play("click PlayButton", "click Level1_1");
        TMP_Text text = Game.Find<TMP_Text>("DialogueText");
        Image character = Game.Find<Image>("Character");
        Assert.Equal(("G", "Baker", "DialogueMusic"), (text.text, character.sprite.name, AudioManager.instance.CheckBGM().clip.name));
        Game.Play("wait 1");
        Assert.Equal("Good morning! The ovens are hot.", text.text);

        Game.Play("tap");
        Assert.Equal(("C", "Mask"), (text.text, character.sprite.name));
        Game.Play("tap");
        Assert.Equal(("T", "Customer"), (text.text, character.sprite.name));
        Game.Play("tap");
        Assert.Equal("Level", Engine.scene);
    }

    // The level clears its counters, runs time and plays its music; the difficulty and goal come from the curves.
    [Fact]
    public void LevelStartsFromTheCurvesWithClearedCounters()
    {
        Game.Start();
        Game.SavedPlayer();
        GameManager game = GameManager.instance;
        (game.points, game.totalScore, game.leftCustomers, game.bread, game.tools) = (99, 9, 2, 3, 1);
        Time.timeScale = 0;
        Game.Play("click PlayButton", "click Level1_1", "tap", "tap", "tap", "wait 0.1");

        Assert.Equal((0f, 0, 0, 0, 0), (game.points, game.totalScore, game.leftCustomers, game.bread, game.tools));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("LevelMusic", AudioManager.instance.CheckBGM().clip.name);
        DifficultyScript difficulty = Object.FindObjectOfType<DifficultyScript>();
        Assert.Equal((10f, 350, 385), (difficulty.value, difficulty.scoreClear, difficulty.maxScoreClear));
    }

    // The oven opens every 4 s less the difficulty's 10 %; its event puts out bread or, about one time in five, a utensil in the circle.
    [Fact]
    public void OvenPutsOutBreadAndUtensilsInItsCircle()
    {
        Game.Start();
        Game.ToLevel();
        SpawnScript oven = Object.FindObjectOfType<SpawnScript>();
        Game.Play("wait 9");
        Assert.Equal(3.6f, Game.Field<float>(oven, "index"), 3);
        Assert.Equal(3, Object.FindObjectsOfType<BreadScript>().Length + Object.FindObjectsOfType<UtensilScript>().Length);

        for (int i = 0; i < 300; i++) oven.InstanceBread();
        Vector3[] spawned = Object.FindObjectsOfType<Collider2D>().Where(c => c.name.EndsWith("(Clone)") && c.gameObject.layer == 0).Skip(3).Select(c => c.transform.position).ToArray();
        Assert.Equal(300, spawned.Length);
        Assert.All(spawned, at => Assert.True((at.x + 5) * (at.x + 5) + (at.y - 0.5f) * (at.y - 0.5f) <= 0.2501f));
        Assert.InRange(Object.FindObjectsOfType<UtensilScript>().Length, 40, 90);
    }

    // Orders fill the three slots, show their bread, drain patience; a filled order scores and leaves, a customer out of patience leaves and is counted.
    [Fact]
    public void CustomersOrderWaitAndLeave()
    {
        Game.Start();
        Game.ToLevel();
        CustomerOrderScript[] orders = Object.FindObjectsOfType<CustomerOrderScript>();
        Assert.Equal(3, orders.Length);
        CustomerOrderScript order = orders[0];
        Assert.Equal($"{order.breadType} x{order.breadNeed}", order.GetComponentInChildren<TextMeshPro>().text);
        Game.Play("wait 1");
        Assert.Equal(28.9f, Game.Field<float>(order, "patience"), 1);
        Assert.Equal(Game.Field<float>(order, "patience"), order.GetComponentInChildren<Slider>().value);

        order.breadAmount = order.breadNeed - 1;
        Game.Play("wait 0.1");
        Assert.Equal($"{order.breadType}Basket{order.breadNeed - 1}", order.GetComponent<SpriteRenderer>().sprite.name);
        order.breadAmount++;
        Game.Play("wait 0.1");
        Assert.True(order == null);
        Assert.Equal(210f, GameManager.instance.points);
        Assert.Equal("OrderComplete", Clips.oneShots.Last().name);
        Assert.Equal(3, Object.FindObjectsOfType<CustomerOrderScript>().Length);

        Game.Play("wait 29");
        Assert.True(orders[1] == null && orders[2] == null);
        Assert.Equal(2, GameManager.instance.leftCustomers);
        Assert.Equal("CustomerLeft", Clips.oneShots.Last().name);
    }

    // Bread drifts right, 10 % faster at this difficulty; on a tray of another kind it goes back, on its own kind it is delivered.
    [Fact]
    public void BreadGoesOnlyOntoATrayOfItsKind()
    {
        Game.Start();
        Game.ToLevel();
        BreadScript bread = Game.Await<BreadScript>();
        float x = bread.transform.position.x;
        Game.Play("wait 1");
        Assert.Equal(0.55f, bread.transform.position.x - x, 2);

        CustomerOrderScript tray = Game.Misserve();
        Assert.Equal(0, tray.breadAmount);
        Assert.Equal(0, GameManager.instance.bread);
        Assert.All(Object.FindObjectsOfType<BreadScript>(), b => Assert.True(b.transform.position.y > 0));

        tray = Game.Serve();
        Assert.True(tray == null || tray.breadAmount == 1);
        Assert.Equal(1, GameManager.instance.bread);
        Assert.Equal("Served", Clips.oneShots.Last().name);
    }

    // A utensil dropped elsewhere goes back; in the dishwasher it scores and is counted.
    [Fact]
    public void UtensilsScoreOnlyInTheDishwasher()
    {
        Game.Start();
        Game.ToLevel();
        UtensilScript utensil = Game.Await<UtensilScript>();
        Game.Drag(utensil, new Vector3(0, 3));
        Assert.True(utensil.transform.position.y < 2);
        Assert.Equal(0, GameManager.instance.tools);

        Game.Wash();
        Assert.True(utensil == null);
        Assert.Equal((1, 105f), (GameManager.instance.tools, GameManager.instance.points));
        Assert.Equal("Washed", Clips.oneShots.Last().name);
    }

    // What comes near opens the lid, the lid closes a second later, and what hits the bin is destroyed.
    [Fact]
    public void TrashOpensForWhatComesAndDestroysWhatHits()
    {
        Game.Start();
        Game.ToLevel();
        Animator lid = Game.Find<Animator>("Trash");
        Game.Await<BreadScript>();
        Transform first = Object.FindObjectsOfType<Collider2D>().Where(c => c.name.EndsWith("(Clone)") && c.gameObject.layer == 0)
            .Select(c => c.transform).OrderByDescending(item => item.position.x).First();
        for (int i = 0; i < 300 && !lid.GetBool("Open"); i++) Game.Play("wait 0.1");
        Assert.InRange(first.position.x, 5.4f, 5.6f);
        Game.Play("wait 1.1");
        Assert.False(lid.GetBool("Open"));
        Assert.True(first != null);
        Game.Play("wait 1");
        Assert.True(first == null);
    }

    // Scored orders charge the meter by 10; at 100 fever doubles the points with its clip and music, drains 3 a second and ends with the level music.
    [Fact]
    public void FeverDoublesPointsUntilTheMeterDrains()
    {
        Game.Start();
        Game.ToLevel();
        GameManager game = GameManager.instance;
        void FillAnOrder()
        {
            CustomerOrderScript order = Object.FindObjectOfType<CustomerOrderScript>();
            order.breadAmount = order.breadNeed;
            Game.Play("wait 0.05");
        }
        FillAnOrder();
        Assert.Equal((10f, 210f), (game.fever, game.points));
        game.fever = 90;
        FillAnOrder();
        Assert.True(game.feverTime);
        Assert.Equal("FeverMusic", AudioManager.instance.CheckBGM().clip.name);

        FillAnOrder();
        Assert.Equal(210 * 2 + 420f, game.points);
        Assert.Equal("Fever", Clips.oneShots.Last().name);
        Assert.Equal(100 - 3 * 0.1f, game.fever, 1);

        Game.Play("wait 34");
        Assert.False(game.feverTime);
        Assert.Equal(0, game.fever);
        Assert.Equal("LevelMusic", AudioManager.instance.CheckBGM().clip.name);
    }

    [Fact]
    public void HudFollowsTheGame()
    {
        Game.Start();
        Game.ToLevel();
        GameManager.instance.points = 123.7f;
        GameManager.instance.fever = 40;
        Game.Play("wait 0.05");
        Assert.Equal(40, Game.Find<Slider>("FeverSlider").value);
        Assert.Equal(("Points: 123", "Goal: 350"), (Game.Find<TMP_Text>("PointText").text, Game.Find<TMP_Text>("GoalText").text));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Game.Start();
        Game.ToLevel();
        Game.Play("key Escape");
        Assert.Equal((true, 0f), (GameObject.Find("SettingsPanel") != null, Time.timeScale));
        Game.Play("key Escape");
        Assert.Equal((false, 1f), (GameObject.Find("SettingsPanel") != null, Time.timeScale));
    }

    // The tutorial's panels show one at a time with time stopped; after the last the game's UI shows and time runs.
    [Fact]
    public void TutorialShowsItsPanelsThenTheGame()
    {
        Game.Start();
        Game.NewPlayer();
        Game.Play("click TutorialButton");
        string Shown() => string.Concat(new[] { "TutorialPanel1", "TutorialPanel2", "TutorialPanel3", "GameUI" }.Select(name => GameObject.Find(name) != null ? "o" : "-"));
        Assert.Equal(("o---", 0f), (Shown(), Time.timeScale));
        Game.Play("tap");
        Assert.Equal(("-o--", 0f), (Shown(), Time.timeScale));
        Game.Play("tap", "tap");
        Assert.Equal(("---o", 1f), (Shown(), Time.timeScale));
    }
}
