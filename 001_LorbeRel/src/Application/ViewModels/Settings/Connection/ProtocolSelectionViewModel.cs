/*
 * Lists every VpnTechnology value as a choice and reads the current one from the stored settings
 * on each get, so the view shows what was last saved.
 */
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Vpn;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The VPN protocol settings item: choosing a technology stores it and sets it in the service.
/// </summary>
public class ProtocolSelectionViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;
    private readonly ISettingsProxy _settingsProxy;

    public ProtocolSelectionViewModel(IAppSettingsManager appSettingsManager, ISettingsProxy settingsProxy)
    {
        _appSettingsManager = appSettingsManager;
        _settingsProxy = settingsProxy;
    }

    public IEnumerable<VpnTechnology> Technologies => Enum.GetValues<VpnTechnology>();

    public VpnTechnology Technology
    {
        get => _appSettingsManager.Get().VpnTechnology;
        set
        {
            _appSettingsManager.Save(settings => settings.VpnTechnology = value);
            // The service call is started but not awaited, so the saved value stays whether or not
            // the call succeeds.
            _ = _settingsProxy.SetVpnTechnology(value);
            NotifyOfPropertyChange();
        }
    }
}
