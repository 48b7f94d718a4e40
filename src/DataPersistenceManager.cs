using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene-persistent singleton that holds the game data, reads and writes it as a JSON file in
/// Application.persistentDataPath, and hands it to every IDataPersistence object.
/// </summary>
public class DataPersistenceManager : MonoBehaviour
{
    public static DataPersistenceManager Instance { get; private set; }

    // Raised by NewGame; ResetObjects and SaveAudio reset their values.
    public static event System.Action newGameEvent;

    [Header("Save File")]
    [SerializeField]
    private string fileName = "save.json";

    private GameData gameData;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void NewGame()
    {
        gameData = new GameData();
        newGameEvent?.Invoke();
    }

    /// <summary>
    /// Reads the save file, or starts a new game where there is none, then loads every
    /// IDataPersistence object of the loaded scenes, inactive ones too.
    /// </summary>
    public void LoadGame()
    {
        if (File.Exists(FilePath()))
        {
            gameData = JsonUtility.FromJson<GameData>(File.ReadAllText(FilePath()));
        }
        else
        {
            NewGame();
        }

        foreach (IDataPersistence dataPersistence in DataPersistenceObjects())
        {
            dataPersistence.LoadData(gameData);
        }
    }

    public void SaveGame()
    {
        foreach (IDataPersistence dataPersistence in DataPersistenceObjects())
        {
            dataPersistence.SaveData(ref gameData);
        }

        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath(), JsonUtility.ToJson(gameData, true));
    }

    private string FilePath()
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    private IDataPersistence[] DataPersistenceObjects()
    {
        return FindObjectsOfType<MonoBehaviour>(true).OfType<IDataPersistence>().ToArray();
    }
}
