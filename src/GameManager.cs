/*
 * Persistent singleton holding the player's name and the current run's points, fever meter and
 * counters, which level scripts reach through instance. AddPoints fills fever by 10, capped at
 * 100. Fever turns fever mode on at 100, drains it, and ends it below zero. Only the name is saved
 * and loaded.
 */
using UnityEngine;
using TMPro;

public class GameManager : MonoBehaviour, IDataPersistence
{
    public static GameManager instance;
    public string name;
    public float points;
    public int totalScore;
    public float increasePercentage;
    public float fever;
    public bool feverTime;
    public int leftCustomers;
    public int bread, tools;

    [Header("Difficulty")]
    public AnimationCurve difficultyCurve;
    [Header("Score Per Level")]
    public AnimationCurve scoreCurve;
    [Header("Audio CLips")]
    public AudioClip feverClip;
    public AudioClip feverBGM;

    void Awake()
    {
        // The first instance survives scene loads; later copies destroy themselves.
        if(instance == null)
        {
            instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        Fever();
    }

    public void SaveData(ref GameData data)
    {
        // An empty name never overwrites the saved one.
        if(data.name != name && name != "")
        {
            data.name = name ;

        }
    }
    
    public void LoadData(GameData data)
    {
        name = data.name;
    }

    public void AddPoints(float basePoint, float difficultyValue)
    {
        // For example, a base of 10 with a curve value of 0.5 at this difficulty adds 15 points.
        points += basePoint + (basePoint * difficultyCurve.Evaluate(difficultyValue));

        if(fever < 100 && !feverTime)
        {
            fever += 10;
        }

        if(fever > 100)
        {
            fever = 100;
        }
    }

    public void DoublePoints(float basePoint, float difficultyValue)
    {
        points += (basePoint * 2) + (basePoint * 2 * difficultyCurve.Evaluate(difficultyValue));

        AudioManager.instance.PlayOneShot(feverClip);
    }

    void Fever()
    {
        if (fever >= 100)
        {
            feverTime = true;

            AudioManager.instance.PlayBGM(feverBGM);
        }

        if (fever < 0)
        {
            feverTime = false;

            fever = 0;
            AudioManager.instance.PlayLevelBackground();
        }
        
        if (feverTime)
        {
            // At 3 per second, a full meter lasts just over 33 seconds before dropping below zero.
            fever -= 3 * Time.deltaTime;
        }
    }

    public void ScoreCalculation(float difficultyValue)
    {
        // Each customer who left costs 20 plus the truncated curve value. For example, 150 points
        // with 2 left and a curve value of 5 gives 150 - 50 = 100.
        totalScore = (int)points - (leftCustomers * (20 + (int)difficultyCurve.Evaluate(difficultyValue)));
    }

    public void SetName(TMP_InputField nameInput)
    {
        name = nameInput.text;
    }
}
