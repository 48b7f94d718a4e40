using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Scene-persistent singleton for the three mixer volumes, kept as linear 0–1 values.
/// </summary>
public class SaveAudio : MonoBehaviour, IDataPersistence
{
    public static SaveAudio instance;
    [SerializeField] AudioMixer bgmMixer;
    [SerializeField] AudioMixer sfxMixer;
    [SerializeField] AudioMixer clipMixer;
    [SerializeField] Slider musicSlider;
    [SerializeField] Slider sfxSlider;
    [SerializeField] Slider clipSlider;
    public float bgmValue, sfxValue, clipValue;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        // Initialized runs on a new game and resets the stored volumes.
        DataPersistenceManager.newGameEvent += Initialized;
    }

    void OnEnable()
    {
        // Replaces Awake's subscription, so that OnDisable leaves none, also for a destroyed copy.
        DataPersistenceManager.newGameEvent -= Initialized;
        DataPersistenceManager.newGameEvent += Initialized;
    }

    void OnDisable()  
    {
        DataPersistenceManager.newGameEvent -= Initialized;
    }

    //run if there is a file
    public void LoadData(GameData data)
    {
        bgmValue = data.bgmVolume;
        sfxValue = data.sfxVolume;
        clipValue = data.clipVolume;

        // Decibels are 20·log10 of the linear volume, so 0.5 sets about -6 dB, and 0 gives
        // negative infinity. The parameter names must match the exposed mixer parameters.
        bgmMixer.SetFloat("BgmVolume", Mathf.Log10(data.bgmVolume)*20);
        sfxMixer.SetFloat("SfxVolume", Mathf.Log10(data.sfxVolume)*20);
        clipMixer.SetFloat("ClipVolume", Mathf.Log10(data.clipVolume)*20);
    }

    //Save to file
    public void SaveData(ref GameData data)
    {
        data.bgmVolume = bgmValue;
        data.sfxVolume = sfxValue;
        data.clipVolume = clipValue;
    }

    //run when new game is starting
    public void Initialized()
    {
        Debug.Log("AUDIO INIT");
        // Defaults are only stored here. They reach the mixers through the next LoadData.
        bgmValue = 0.5f;
        sfxValue = 0.5f;
        clipValue = 0.5f;
    }
}
