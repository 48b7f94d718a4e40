using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clears every listed score and dialogue asset when the persistence manager announces a new game.
/// </summary>
public class ResetObjects : MonoBehaviour
{
    public List<ScriptableObjectCreation> scores = new List<ScriptableObjectCreation>();
    public List<DialogueScriptableObject> dialogues = new List<DialogueScriptableObject>();

    private void Awake()
    {
        // Subscribed in Awake and again in OnEnable, which removes the earlier one first, so that
        // OnDisable leaves none.
        DataPersistenceManager.newGameEvent += Initialized;
    }

    private void OnEnable()
    {
        DataPersistenceManager.newGameEvent -= Initialized;
        DataPersistenceManager.newGameEvent += Initialized;
    }

    private void OnDisable()
    {
        DataPersistenceManager.newGameEvent -= Initialized;
    }

    //Rests scoreboard and dialogues on a new game
    private void Initialized()
    {
        foreach (ScriptableObjectCreation levelScore in scores)
        {
            levelScore.score = 0;
        }

        foreach (DialogueScriptableObject dialogue in dialogues)
        {
            dialogue.dialogue = false;
        }
    }
}
