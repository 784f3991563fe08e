using LorbeRel.Core.Interfaces.AutoConnect;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.Services.AutoConnect;

/// <summary>
/// Keeps the auto-connect suspension in the user's app settings.
/// </summary>
public class AutoConnectSettingManager : IAutoConnectSettingManager
{
    private readonly IAppSettingsManager _settings;

    public AutoConnectSettingManager(IAppSettingsManager settings)
    {
        _settings = settings;
    }

    /// <summary>
    /// A manual disconnect suspends auto-connect until the user connects again.
    /// </summary>
    public Task SuspendAutoConnectOnManualDisconnect()
    {
        _settings.Save(s => s.IsAutoConnectSuspended = true);
        return Task.CompletedTask;
    }
}
