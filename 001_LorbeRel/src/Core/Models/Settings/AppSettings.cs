namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The app's own preferences, bound from the "local" settings store's AppSettings section, which the settings page writes through IAppSettingsManager.
/// </summary>
public class AppSettings
{
    public bool StartMinimized { get; set; }
}
