/*
 * Turns inspector-assigned panels, each a screen object paired with a PanelType, on or off, either
 * all together or by type.
 */
using System;
using System.Linq;
using UnityEngine;

public class PanelControlSystem : MonoBehaviour
{
    [SerializeField] public Panel[] _panels;

    public void CloseAllPanels()
    {
        foreach (Panel panel in _panels)
        {
            panel.SetActive(false);
        }
    }

    public void OpenAllPanels()
    {
        foreach (Panel panel in _panels)
        {
            panel.SetActive(true);
        }
    }

    public Panel OpenPanel(PanelType type)
    {
        // Closing everything first leaves at most the requested panel open. If no panel has that
        // type, all end closed and null is returned.
        CloseAllPanels();

        // Only the first panel listed for a type is used.
        Panel requestedPanel = _panels.FirstOrDefault(s => s.type == type);

        requestedPanel?.SetActive(true);

        return requestedPanel;
    }

    public Panel ClosePanel(PanelType type)
    {
        Panel requestedPanel = _panels.FirstOrDefault(s => s.type == type);

        requestedPanel?.SetActive(false);

        return requestedPanel;
    }
}

[Serializable]
public class Panel
{
    public GameObject screen;

    public PanelType type;

    public void SetActive(bool isActive)
    {
        screen.SetActive(isActive);
    }
}
