/*
 * Fills a resolution dropdown with the screen modes at the current refresh rate, preselects the
 * one matching the window size, and applies a picked entry in fullscreen. The last applied or
 * loaded mode is kept in screenResolution, so the persistence system can save it and reapply it on
 * load. SetResolution's index refers to the filtered list, whose order matches the dropdown
 * options built in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ResolutionScript : MonoBehaviour, IDataPersistence
{
    [SerializeField] TMP_Dropdown resolutionDropdown;
    Resolution[] resolutions;
    List<Resolution> filteredResolutions;
    float currentRefreshRate;
    int currentResolutionIndex = 0;
    Resolution screenResolution;
    // Start is called before the first frame update
    void Start()
    {
        resolutions = Screen.resolutions;
        filteredResolutions = new List<Resolution>();

        resolutionDropdown.ClearOptions();
        currentRefreshRate = Screen.currentResolution.refreshRate;

        for (int i = 0; i < resolutions.Length; i++)
        {
            // Only modes at the current refresh rate are kept, which drops the same size listed at
            // other rates.
            if (resolutions[i].refreshRate == currentRefreshRate)
                filteredResolutions.Add(resolutions[i]);
        }

        List<string> options = new List<string>();
        for (int i = 0; i < filteredResolutions.Count; i++)
        {
            string resolutionOption = filteredResolutions[i].width.ToString() + "x" + filteredResolutions[i].height.ToString() + " " + filteredResolutions[i].refreshRate.ToString() + " Hz";
            options.Add(resolutionOption);
            // If no mode matches the window size, the index stays 0 and the first entry is shown.
            // If several match, the last one wins.
            if (filteredResolutions[i].width == Screen.width
                && filteredResolutions[i].height == Screen.height)
            {
                currentResolutionIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
    }

    public void SetResolution(int resolutionIndex)
    {
        // Indexes outside the filtered list throw here.
        Resolution resolution = filteredResolutions[resolutionIndex];
        screenResolution = resolution;
        Screen.SetResolution(resolution.width, resolution.height, true);
    }

     public void LoadData(GameData data)
    {
        // The saved mode is applied as soon as data loads, always in fullscreen.
        Screen.SetResolution(data.resolution.width, data.resolution.height, true);
        screenResolution = data.resolution;
    }
    
    public void SaveData(ref GameData data)
    {
        // Holds the mode last picked in the dropdown or loaded.
        data.resolution = screenResolution;
    }
}
