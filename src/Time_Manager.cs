using UnityEngine;

/// <summary>
/// Holds the length of the level's day, which CompleteDay counts down.
/// </summary>
public class Time_Manager : MonoBehaviour
{
    [Header("Seconds in one day")]
    public float _dayDuration;
}
