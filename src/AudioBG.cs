/*
 * Plays the assigned clip as background music through the shared audio manager at Start.
 */
using UnityEngine;

public class AudioBG : MonoBehaviour
{
    public AudioClip clip;

    void Start()
    {
        AudioManager.instance.PlayBGM(clip);
    }
}
