using UnityEngine;

/// <summary>
/// Persistent singleton with three sources: background music, sound effects, and a third for
/// one-shots and clips.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [Header("Audio Sources")]
    [SerializeField]
    private AudioSource SfxSource;
    [SerializeField]
    private AudioSource bgmSource;
    [SerializeField]
    private AudioSource clipSource;

    [Header("Aduio Clips")]
    public AudioClip bgmClip;
    public AudioClip levelClip;

    /// <summary>
    /// The first instance survives scene loads; later copies destroy themselves so music keeps
    /// playing without duplicates.
    /// </summary>
    private void Awake()
    {
        Debug.Log("Awake");
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //Return back audio source to in other scripts
    public AudioSource CheckBGM()
    {
        return bgmSource;
    }

    //Plays the main menu bgm
    public void PlayMainBackground()
    {
        bgmSource.clip = bgmClip;
        bgmSource.Play();
    }

    //Play the ingame bgm
    public void PlayLevelBackground()
    {
        bgmSource.clip = levelClip;
        bgmSource.Play();
    }

    //plays the audio clip via sfx source
    public void Play(AudioClip audioClip)
    {
        SfxSource.clip = audioClip;
        SfxSource.Play();
    }

    //Plays the audio clip via bgm source
    public void PlayBGM(AudioClip audioClip)
    {
        bgmSource.clip = audioClip;
        bgmSource.Play();
    }

    //Pauses the bgm
    public void PauseBGM()
    {
        bgmSource.Pause();
    }

    //pauses the sfx
    public void PauseSFX()
    {
        SfxSource.Pause();
    }

    //unpauses the sfx
    public void UnPauseSFX()
    {
        SfxSource.UnPause();
    }

    //stops the sfx
    public void StopSFX()
    {
        SfxSource.Stop();
    }

    //plays a sound in the audio source
    public void PlayOneShot(AudioClip audioClip)
    {
        clipSource.PlayOneShot(audioClip);
    }

    //plays audio clip
    public void PlayClip(AudioClip audioClip)
    {
        clipSource.clip = audioClip;
        clipSource.Play();
    }

    //pauses audio clip
    public void PauseClip(AudioClip audioClip)
    {
        clipSource.clip = audioClip;
        clipSource.Pause();
    }
}
