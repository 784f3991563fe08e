namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The app's own preferences, bound from the user's app settings (IAppSettingsManager).
/// </summary>
public class AppSettings
{
    public bool StartMinimized { get; set; }
}
