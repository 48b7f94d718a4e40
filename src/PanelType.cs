/// <summary>
/// The menu's panels that PanelControlSystem opens and closes.
/// </summary>
public enum PanelType
{
    Stats,
    Settings,
    Achievements
}
