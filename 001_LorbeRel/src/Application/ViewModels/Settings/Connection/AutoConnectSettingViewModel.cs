using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The auto-connect settings item: turning it on or off stores the app's auto-connect setting; turning it on ends a
/// suspension left by a manual disconnect.
/// </summary>
public class AutoConnectSettingViewModel : AppSettingToggleViewModel
{
    public AutoConnectSettingViewModel(IAppSettingsManager appSettingsManager)
        : base(appSettingsManager, settings => settings.AutoConnect, (settings, value) =>
        {
            settings.AutoConnect = value;
            settings.IsAutoConnectSuspended &= !value;
        })
    {
    }
}
