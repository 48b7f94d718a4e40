/*
 * Turns the level's 1–25 difficulty setting into a multiplier and score goals at Start, using the
 * GameManager's curves.
 */
using UnityEngine;

public class DifficultyScript : MonoBehaviour
{
    GameManager gameManager;
    public int scoreClear, maxScoreClear;

    [Header("Set Difficulty 1-25")]
    [SerializeField]float difficultyValue;
    public float value{get; private set;}

    void Start()
    {
        gameManager = GameManager.instance;

        value = gameManager.difficultyCurve.Evaluate(difficultyValue);
        scoreClear = (int)gameManager.scoreCurve.Evaluate(difficultyValue);
        // Adds value percent on top. For example, scoreClear 200 with value 25 gives 250.
        maxScoreClear = scoreClear +(int)(scoreClear * value /100f);
    }
}
