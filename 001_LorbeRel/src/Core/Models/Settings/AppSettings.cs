namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The app's own preferences, bound from the "local" settings store.
/// </summary>
public class AppSettings
{
    public bool StartMinimized { get; set; }
}
