/*
 * Mirrors run state on the level HUD every frame: the fever slider, the current points and the
 * difficulty's score goal.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIScript : MonoBehaviour
{
    [Header("Player Fever Slider")]
    [SerializeField] Slider feverSlider;
    GameManager gameManager;

    [Header("Points Text")]
    [SerializeField] TextMeshProUGUI pointText;
    [SerializeField] TextMeshProUGUI goalText;

    DifficultyScript difficulty;

    void Start()
    {
        gameManager = GameManager.instance;
        difficulty = FindObjectOfType<DifficultyScript>();
    }

    void Update()
    {
        feverSlider.value = gameManager.fever;
        // The cast drops the fraction, so 42.7 points shows as 42.
        pointText.text = $"Points: {(int)gameManager.points}";
        goalText.text = $"Goal: {difficulty.scoreClear}";
    }
}
