/*
 * Loads saved data, then goes straight to the next scene when a name exists and the tutorial score
 * is non-zero. Otherwise, it opens the name panel.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
    [SerializeField] GameObject namePanel;
    [SerializeField]SceneUIManager uIManager;
    [SerializeField]ScriptableObjectCreation tutorial;
    
    public void NameCheck()
    {
        DataPersistenceManager.Instance.LoadGame();

        if(GameManager.instance.name != "" && tutorial.score != 0)
        {
            uIManager.LoadScene();
        }
        else
        {
            namePanel.SetActive(true);
        }
    }
}
