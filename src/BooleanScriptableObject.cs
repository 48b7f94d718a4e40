using UnityEngine;

/// <summary>
/// Asset holding one flag, such as whether a chapter is complete.
/// </summary>
public class BooleanScriptableObject : ScriptableObject
{
    public bool enabled;
}
