/*
 * At Start, replaces the DialogueManager's block list with this scene's triggers in order, resets
 * its index to 0 and starts the first block.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogueOrder : MonoBehaviour
{
    [Header("Dialogue Order")]
    public List<DialogueTrigger> triggers;
    
    [SerializeField]
    private DialogueManager dialogueManager;

    // Start is called before the first frame update
    void Start()
    {
        dialogueManager = FindObjectOfType<DialogueManager>();
        AddDialogueQueue();
    }

    public void AddDialogueQueue()
    {
        dialogueManager.dialogueOrder.Clear();
        dialogueManager.orderIndex = 0;
        foreach (DialogueTrigger trigger in triggers)
        {
            dialogueManager.dialogueOrder.Add(trigger);
        }
        // Index 0 requires at least one trigger in the list.
        dialogueManager.dialogueOrder[0].TriggerDialogue();
    }
}
