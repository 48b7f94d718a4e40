/*
 * Steps through tutorial panels on each left mouse release while time stays frozen. After the last
 * panel, it restores time, shows the optional UI canvas and hides itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public List<GameObject> panels = new List<GameObject>();

    public int index;
    public GameObject uiCanvas = null;

    void OnEnable()
    {
        // Each enable restarts at the first panel, so panels needs at least one entry.
        index = 0;
        panels[0].SetActive(true);
    }

    void Update()
    {
        if(gameObject.activeSelf)
        {
            // Reapplied each frame, overriding any timeScale set elsewhere while the tutorial is
            // active.
            Time.timeScale = 0;
        }

        if(Input.GetKeyUp(KeyCode.Mouse0))
        {
            if(index < panels.Count-1)
            {
                panels[index].SetActive(false);
                panels[index +1].SetActive(true);
                index++;
                
            }
            else
            {
                panels[index].SetActive(false);
                Time.timeScale = 1;
                if(uiCanvas != null)
                {
                    uiCanvas.SetActive(true);
                }
                gameObject.SetActive(false);
            }
        }
    }
}
