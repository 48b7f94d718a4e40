/*
 * Plays dialogue blocks as typed text with a portrait. StartDialogue loads a block's sentences and
 * sprites into two parallel queues, and each left click shows the next pair. A coroutine types
 * each sentence one character per frame. When a block runs out, EndDialogue moves to the next
 * DialogueTrigger in dialogueOrder, which DialogueOrder fills, and after the last one it loads the
 * next scene through LoadLevel.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    [Header("Background Music")]
    [SerializeField] 
    private AudioClip clip = null;

    public Queue<string> sentences = new Queue<string>();
    public Queue<Sprite> character = new Queue<Sprite>();

    public List<DialogueTrigger> dialogueOrder;
    public int orderIndex = 0;

    [SerializeField]
    private TextMeshProUGUI dialoguetext = null;
    [SerializeField]
    private Image characterSprite = null;
    public Sprite mask;

    private void Start()
    {
        AudioManager.instance.PlayBGM(clip);

        dialoguetext = GameObject.Find("DialogueText").GetComponent<TextMeshProUGUI>();
    }

    //Left mouse click shows the next sentence
    private void Update()
    {
        Debug.Log(dialogueOrder.Count);
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            DisplayNextSentence();
        }
    }

    /// <summary>
    /// Both queues are cleared, so sprites left over from a longer sprite array don't reach the
    /// next block.
    /// </summary>
    public void StartDialogue(Dialogue dialogue)
    {
        sentences.Clear();
        character.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        foreach (Sprite sprite in dialogue.sprite)
        {
            character.Enqueue(sprite);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();
        // The sprite queue is dequeued alongside the sentences, so a block needs at least as many
        // sprites as sentences. A null entry shows the mask sprite instead.
        Sprite sprite = character.Dequeue();

        if(sprite != null)
        {
            characterSprite.sprite = sprite;
        }
        else
        {
            characterSprite.sprite = mask;
        }

        // Stops the previous typing coroutine, so a click mid-sentence doesn't leave two
        // coroutines writing into the same text.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence (string sentence)
    {
        dialoguetext.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            dialoguetext.text += letter;
            yield return null;
        }
    }

    private void EndDialogue() 
    {
        // With three triggers, for example, index 0 and 1 each advance to the next block and index
        // 2 loads the scene.
        if(orderIndex < dialogueOrder.Count - 1)
        {
            orderIndex++;
            StartDialogue(dialogueOrder[orderIndex].dialogue);
        }
        else if(orderIndex == dialogueOrder.Count - 1)
        {
            FindObjectOfType<LoadLevel>().LoadScene();
        }
    }
}
