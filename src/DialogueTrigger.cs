/*
 * Holds one Dialogue block and hands it to the scene's DialogueManager when TriggerDialogue is
 * called.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    DialogueManager dialogueManager;

    private void Awake()
    {
        dialogueManager = FindObjectOfType<DialogueManager>();
    }

    //Initiates dialogue
    public void TriggerDialogue()
    {
        dialogueManager.StartDialogue(dialogue);
    }
}
