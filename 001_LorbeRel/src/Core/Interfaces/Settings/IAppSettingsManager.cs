using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Core.Interfaces.Settings;

/// <summary>
/// The user's app settings.
/// </summary>
public interface IAppSettingsManager
{
    SettingsDto Get();

    /// <summary>
    /// Applies the change to the settings and stores them.
    /// </summary>
    void Save(Action<SettingsDto> change);

    /// <summary>
    /// The domains (or full addresses) the app may open in the browser.
    /// </summary>
    Task<IEnumerable<string>> WhitelistedDomains() => Task.FromResult<IEnumerable<string>>(Get().WhitelistedDomains);
}
