/*
 * Enables a chapter's button and completion flag only when five of its listed level score assets
 * hold a nonzero score, deciding once at Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChapterCompleteCheck : MonoBehaviour
{
    [SerializeField]
    private List<ScriptableObjectCreation> chapterScores = new List<ScriptableObjectCreation>();
    public BooleanScriptableObject chapterComplete;

    private int completeLevels = 0;
    private Button button;
    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        if (chapterComplete != null)
        {
            foreach (ScriptableObjectCreation levelScore in chapterScores)
            {
                if (levelScore.score != 0)
                {
                    completeLevels++;
                }
            }

            // Compares against a fixed 5, so a list with fewer than five levels never enables the
            // button. An unassigned chapterComplete skips the whole check and leaves the button as
            // it was.
            if (completeLevels == 5)
            {
                chapterComplete.enabled = true;
                button.interactable = true;
            }
            else
            {
                chapterComplete.enabled = false;
                button.interactable = false;
            }
        }
    }
}
