using UnityEngine;

/// <summary>
/// Asset holding one level's best score; zero means the level was never completed.
/// </summary>
public class ScriptableObjectCreation : ScriptableObject
{
    public int score;
}
