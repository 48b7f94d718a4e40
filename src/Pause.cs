/*
 * Toggles the settings panel with Escape or a UI call, freezing time while it is open.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    bool active = false;

    [SerializeField] GameObject settings;
    
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            Active();
        }

        // Resyncing from the panel each frame keeps the toggle correct when other code opens or
        // closes it.
        active = settings.activeSelf;
    }

    public void Active()
    {
        if(active)
        {
            active = false;
            settings.SetActive(active);
            Time.timeScale = 1;
        }
        else
        {
            active = true;
            settings.SetActive(active);
            Time.timeScale = 0;
        }
    }
}
