using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;

namespace LorbeRel.Application.ViewModels.Settings.SplitTunneling;

/// <summary>
/// The split tunnelling on/off settings item: it sets the service's split tunnelling with the stored apps.
/// </summary>
public class SplitTunnelingViewModel : AppSettingToggleViewModel
{
    public SplitTunnelingViewModel(IAppSettingsManager appSettingsManager, ISplitTunnelingProxy splitTunnelingProxy)
        : base(appSettingsManager, settings => settings.SplitTunneling.SplitTunnelingEnabled,
            (settings, value) => settings.SplitTunneling.SplitTunnelingEnabled = value,
            settings => splitTunnelingProxy.SetSplitTunnelingSettings(settings.SplitTunneling))
    {
    }
}
