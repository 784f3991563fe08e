using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection.LocalNetworkBlock;

/// <summary>
/// The local network block settings item: turning it on or off sets the service's local network block.
/// </summary>
public class LocalNetworkBlockSettingsViewModel : AppSettingToggleViewModel
{
    public LocalNetworkBlockSettingsViewModel(IAppSettingsManager appSettingsManager, ISettingsProxy settingsProxy)
        : base(appSettingsManager, settings => settings.LocalNetworkBlock, (settings, value) => settings.LocalNetworkBlock = value,
            settings => settingsProxy.SetLocalNetworkBlock(settings.LocalNetworkBlock))
    {
    }
}
