/*
 * Makes a level button clickable only when its score asset holds a nonzero score, checked once at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteCheck : MonoBehaviour
{
    [SerializeField]
    private ScriptableObjectCreation levelScore;
    private Button button;

    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        if (levelScore.score != 0)
        {
            button.interactable = true;
        }
        else
        {
            button.interactable = false;
        }
    }
}
