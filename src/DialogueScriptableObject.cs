using UnityEngine;

/// <summary>
/// Asset holding one chapter's dialogue flag.
/// </summary>
public class DialogueScriptableObject : ScriptableObject
{
    public bool dialogue;
}
