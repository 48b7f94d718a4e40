using UnityEngine;

/// <summary>
/// Everything the save file holds. A new game starts from these defaults.
/// </summary>
[System.Serializable]
public class GameData
{
    public string name;

    [Header("Lifetime Stats")]
    public float points;
    public int totalScore, customers, bread, tools;

    [Header("Volumes 0-1")]
    public float bgmVolume, sfxVolume, clipVolume;

    public Resolution resolution;

    [Header("Dialogues")]
    public bool dialogueChapter1, dialogueChapter2, dialogueChapter3, dialogueChapter4, dialogueChapter5;

    [Header("Best Scores")]
    public int tutorialScore;
    public int chapter1_1Score, chapter1_2Score, chapter1_3Score, chapter1_4Score, chapter1_5Score;
    public int chapter2_1Score, chapter2_2Score, chapter2_3Score, chapter2_4Score, chapter2_5Score;
    public int chapter3_1Score, chapter3_2Score, chapter3_3Score, chapter3_4Score, chapter3_5Score;
    public int chapter4_1Score, chapter4_2Score, chapter4_3Score, chapter4_4Score, chapter4_5Score;
    public int chapter5_1Score, chapter5_2Score, chapter5_3Score, chapter5_4Score, chapter5_5Score;

    // The volumes start where SaveAudio.Initialized puts them, so a new game is not silent.
    public GameData()
    {
        name = "";
        bgmVolume = 0.5f;
        sfxVolume = 0.5f;
        clipVolume = 0.5f;
    }
}
