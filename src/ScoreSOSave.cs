/*
 * Persistent singleton that copies scores between 26 score assets (tutorial plus five groups of
 * five) and GameData. LoadData overwrites every asset's score with the saved value. SaveData
 * raises a saved value only when the asset holds a higher one, so saved scores never drop through
 * this class.
 */
using UnityEngine;

public class ScoreSOSave : MonoBehaviour, IDataPersistence
{
    /// <summary>
    /// Set by the first copy to wake; later copies destroy themselves in Awake.
    /// </summary>
    public static ScoreSOSave instance;

    /// <summary>
    /// Each score asset is read and written under the GameData field of the same name with Score
    /// appended, e.g. chapter2_3 with chapter2_3Score.
    /// </summary>
    public ScriptableObjectCreation tutorial;

    [Header("Chapter 1 Scriptable Objects")]
    public ScriptableObjectCreation chapter1_1;
    public ScriptableObjectCreation chapter1_2;
    public ScriptableObjectCreation chapter1_3;
    public ScriptableObjectCreation chapter1_4;
    public ScriptableObjectCreation chapter1_5;

    [Header("Chapter 2")]
    public ScriptableObjectCreation chapter2_1;
    public ScriptableObjectCreation chapter2_2;
    public ScriptableObjectCreation chapter2_3;
    public ScriptableObjectCreation chapter2_4;
    public ScriptableObjectCreation chapter2_5;

    [Header("Chapter 3")]
    public ScriptableObjectCreation chapter3_1;
    public ScriptableObjectCreation chapter3_2;
    public ScriptableObjectCreation chapter3_3;
    public ScriptableObjectCreation chapter3_4;
    public ScriptableObjectCreation chapter3_5;

    [Header("Chapter 4")]
    public ScriptableObjectCreation chapter4_1;
    public ScriptableObjectCreation chapter4_2;
    public ScriptableObjectCreation chapter4_3;
    public ScriptableObjectCreation chapter4_4;
    public ScriptableObjectCreation chapter4_5;

    [Header("Chapter 5")]
    public ScriptableObjectCreation chapter5_1;
    public ScriptableObjectCreation chapter5_2;
    public ScriptableObjectCreation chapter5_3;
    public ScriptableObjectCreation chapter5_4;
    public ScriptableObjectCreation chapter5_5;

    private void Awake()
    {
        // Keeps one copy across scene loads so the asset references stay reachable. A duplicate
        // from a reloaded scene removes its whole GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //Loads the scoreboard placements from the game
    public void LoadData(GameData data)
    {
        // Plain assignment with no comparison, so a loaded value replaces any higher score the
        // asset held in memory. No field is null-checked, so all 26 must be assigned.
        tutorial.score = data.tutorialScore;

        chapter1_1.score = data.chapter1_1Score;
        chapter1_2.score = data.chapter1_2Score;
        chapter1_3.score = data.chapter1_3Score;
        chapter1_4.score = data.chapter1_4Score;
        chapter1_5.score = data.chapter1_5Score;

        chapter2_1.score = data.chapter2_1Score;
        chapter2_2.score = data.chapter2_2Score;
        chapter2_3.score = data.chapter2_3Score;
        chapter2_4.score = data.chapter2_4Score;
        chapter2_5.score = data.chapter2_5Score;

        chapter3_1.score = data.chapter3_1Score;
        chapter3_2.score = data.chapter3_2Score;
        chapter3_3.score = data.chapter3_3Score;
        chapter3_4.score = data.chapter3_4Score;
        chapter3_5.score = data.chapter3_5Score;

        chapter4_1.score = data.chapter4_1Score;
        chapter4_2.score = data.chapter4_2Score;
        chapter4_3.score = data.chapter4_3Score;
        chapter4_4.score = data.chapter4_4Score;
        chapter4_5.score = data.chapter4_5Score;

        chapter5_1.score = data.chapter5_1Score;
        chapter5_2.score = data.chapter5_2Score;
        chapter5_3.score = data.chapter5_3Score;
        chapter5_4.score = data.chapter5_4Score;
        chapter5_5.score = data.chapter5_5Score;
    }

    //Saves scoreboard
    public void SaveData(ref GameData data)
    {
        // Each check keeps the higher of the stored score and the asset score. With data 120 and
        // asset 90 the data stays 120; with asset 150 it becomes 150.
        if (data.tutorialScore < tutorial.score)
        {
            data.tutorialScore = tutorial.score;
        }

        // Writes only on a strictly greater score, so equal scores leave data untouched and an
        // asset reset to 0 never lowers a stored score.
        if (data.chapter1_1Score < chapter1_1.score)
        {
            data.chapter1_1Score = chapter1_1.score;
        }
        if (data.chapter1_2Score < chapter1_2.score)
        {
            data.chapter1_2Score = chapter1_2.score;
        }
        if (data.chapter1_3Score < chapter1_3.score)
        {
            data.chapter1_3Score = chapter1_3.score;
        }
        if(data.chapter1_4Score < chapter1_4.score)
        {
            data.chapter1_4Score = chapter1_4.score;
        }
        if(data.chapter1_5Score < chapter1_5.score)
        {
            data.chapter1_5Score = chapter1_5.score;
        }

        // Each field is compared on its own, so a new best on one level doesn't touch the others.
        if (data.chapter2_1Score < chapter2_1.score)
        {
            data.chapter2_1Score = chapter2_1.score;
        }
        if (data.chapter2_2Score < chapter2_2.score)
        {
            data.chapter2_2Score = chapter2_2.score;
        }
        if (data.chapter2_3Score < chapter2_3.score)
        {
            data.chapter2_3Score = chapter2_3.score;
        }
        if (data.chapter2_4Score < chapter2_4.score)
        {
            data.chapter2_4Score = chapter2_4.score;
        }
        if (data.chapter2_5Score < chapter2_5.score)
        {
            data.chapter2_5Score = chapter2_5.score;
        }

        // The remaining groups repeat the same rule. Adding a level means adding its field, its
        // LoadData line and a check here.
        if (data.chapter3_1Score < chapter3_1.score)
        {
            data.chapter3_1Score = chapter3_1.score;
        }
        if (data.chapter3_2Score < chapter3_2.score)
        {
            data.chapter3_2Score = chapter3_2.score;
        }
        if (data.chapter3_3Score < chapter3_3.score)
        {
            data.chapter3_3Score = chapter3_3.score;
        }
        if (data.chapter3_4Score < chapter3_4.score)
        {
            data.chapter3_4Score = chapter3_4.score;
        }
        if (data.chapter3_5Score < chapter3_5.score)
        {
            data.chapter3_5Score = chapter3_5.score;
        }

        if (data.chapter4_1Score < chapter4_1.score)
        {
            data.chapter4_1Score = chapter4_1.score;
        }
        if (data.chapter4_2Score < chapter4_2.score)
        {
            data.chapter4_2Score = chapter4_2.score;
        }
        if (data.chapter4_3Score < chapter4_3.score)
        {
            data.chapter4_3Score = chapter4_3.score;
        }
        if (data.chapter4_4Score < chapter4_4.score)
        {
            data.chapter4_4Score = chapter4_4.score;
        }
        if (data.chapter4_5Score < chapter4_5.score)
        {
            data.chapter4_5Score = chapter4_5.score;
        }

        if (data.chapter5_1Score < chapter5_1.score)
        {
            data.chapter5_1Score = chapter5_1.score;
        }
        if (data.chapter5_2Score < chapter5_2.score)
        {
            data.chapter5_2Score = chapter5_2.score;
        }
        if (data.chapter5_3Score < chapter5_3.score)
        {
            data.chapter5_3Score = chapter5_3.score;
        }
        if (data.chapter5_4Score < chapter5_4.score)
        {
            data.chapter5_4Score = chapter5_4.score;
        }
        // data is passed by ref, so the raised values are the ones left in the caller's GameData.
        if (data.chapter5_5Score < chapter5_5.score)
        {
            data.chapter5_5Score = chapter5_5.score;
        }
    }
}
