/*
 * Serializable data for one dialogue block: the sentences, plus one sprite per sentence.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    [Header("Show Character Sprite(Equal to the no. of Sentences)")]
    [Tooltip("Must be Equal to the no. of Sentences")]
    public Sprite[] sprite;

    [TextArea]
    [Header("Type Dialogue for each sequence")]
    public string[] sentences;
}
