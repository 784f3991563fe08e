using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.KillSwitch;

/// <summary>
/// The internet kill switch settings item: turning it on or off sets the service's internet kill switch with the
/// stored allowed apps.
/// </summary>
public class InternetKillSwitchSettingsViewModel : AppSettingToggleViewModel
{
    public InternetKillSwitchSettingsViewModel(IAppSettingsManager appSettingsManager, ISettingsProxy settingsProxy)
        : base(appSettingsManager, settings => settings.InternetKillSwitch.Enabled, (settings, value) => settings.InternetKillSwitch.Enabled = value,
            settings => settingsProxy.SetInternetKillSwitch(settings.InternetKillSwitch))
    {
    }
}
