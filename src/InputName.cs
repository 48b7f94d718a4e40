/*
 * Confirms a non-empty typed name. It starts fresh save data through NewGame, copies the name into
 * GameManager and StatTracker, and then hides this object and the button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class InputName : MonoBehaviour
{
    public TMP_InputField inputField;
    public Button button;

    public void SetName()
    {
        if(inputField.text != "")
        {   
            DataPersistenceManager.Instance.NewGame();
            
            GameManager.instance.SetName(inputField);
            StatTracker.instance.name = inputField.text;

            gameObject.SetActive(false);
            button.gameObject.SetActive(false);
        }
    }
}
