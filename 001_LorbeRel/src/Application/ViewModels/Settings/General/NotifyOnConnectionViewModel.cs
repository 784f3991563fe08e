using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "show VPN notifications" settings item: it stores whether the app notifies on connection changes.
/// </summary>
public class NotifyOnConnectionViewModel : AppSettingToggleViewModel
{
    public NotifyOnConnectionViewModel(IAppSettingsManager appSettingsManager)
        : base(appSettingsManager, settings => settings.NotifyOnConnection, (settings, value) => settings.NotifyOnConnection = value)
    {
    }
}
