using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.KillSwitch;

/// <summary>
/// The app kill switch settings item: turning it on or off sets the service's kill switch with the stored apps.
/// </summary>
public class AppKillSwitchSettingsViewModel : AppSettingToggleViewModel
{
    public AppKillSwitchSettingsViewModel(IAppSettingsManager appSettingsManager, ISettingsProxy settingsProxy)
        : base(appSettingsManager, settings => settings.KillSwitch.Enabled, (settings, value) => settings.KillSwitch.Enabled = value,
            settings => settingsProxy.SetKillSwitch(settings.KillSwitch))
    {
    }
}
