/*
 * Persistent singleton that mirrors five chapter dialogue flags between their scriptable assets
 * and GameData. The first copy survives scene loads and later copies destroy themselves. At Start
 * it asks DataPersistenceManager to load, and LoadData and SaveData copy the flags in each
 * direction.
 */
using UnityEngine;

public class DialogueSOSave : MonoBehaviour, IDataPersistence
{
    public static DialogueSOSave instance;

    [Header("Dialogue Scriptable Objecets")]
    [SerializeField]
    private DialogueScriptableObject dialogueCh1;
    [SerializeField]
    private DialogueScriptableObject dialogueCh2;
    [SerializeField]
    private DialogueScriptableObject dialogueCh3;
    [SerializeField]
    private DialogueScriptableObject dialogueCh4;
    [SerializeField]
    private DialogueScriptableObject dialogueCh5;

    private void Awake()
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
    }

    //Calls LoadGame when the gameobject is enabled
    private void Start()
    {
        // Requests a load once this object starts.
        DataPersistenceManager.Instance.LoadGame();
    }

    //Loads the dialogue information from the game
    public void LoadData(GameData data)
    {
        // Unlike SaveData, no asset is null-checked here, so all five must be assigned.
        dialogueCh1.dialogue = data.dialogueChapter1;
        dialogueCh2.dialogue = data.dialogueChapter2;
        dialogueCh3.dialogue = data.dialogueChapter3;
        dialogueCh4.dialogue = data.dialogueChapter4;
        dialogueCh5.dialogue = data.dialogueChapter5;
    }

    //Save dialogues
    public void SaveData(ref GameData data)
    {
        // An unassigned asset leaves the matching flag in data as it already was.
        if (dialogueCh1 != null)
        {
            data.dialogueChapter1 = dialogueCh1.dialogue;
        }

        if (dialogueCh2 != null)
        {
            data.dialogueChapter2 = dialogueCh2.dialogue;
        }

        if (dialogueCh3 != null)
        {
            data.dialogueChapter3 = dialogueCh3.dialogue;
        }

        if (dialogueCh4 != null)
        {
            data.dialogueChapter4 = dialogueCh4.dialogue;
        }

        if (dialogueCh5 != null)
        {
            data.dialogueChapter5 = dialogueCh5.dialogue;
        }
    }
}
