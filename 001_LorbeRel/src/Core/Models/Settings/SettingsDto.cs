namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The user's app settings as the app keeps them in its settings file (section "SettingsDto").
/// </summary>
public class SettingsDto
{
    public bool StartMinimized { get; set; }

    public bool IsMeshnetEnabled { get; set; }

    public bool IsAutoConnectSuspended { get; set; }

    public WindowPlacement? WindowPlacement { get; set; }
}
