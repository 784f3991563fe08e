using Caliburn.Micro;
using LorbeRel.Core.Vpn;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The VPN protocol settings item: choosing a technology sets it in the service.
/// </summary>
public class ProtocolSelectionViewModel : Screen
{
    private readonly ISettingsProxy _settingsProxy;
    private VpnTechnology _technology;

    public ProtocolSelectionViewModel(ISettingsProxy settingsProxy)
    {
        _settingsProxy = settingsProxy;
    }

    public VpnTechnology Technology
    {
        get => _technology;
        set
        {
            if (Set(ref _technology, value))
            {
                _ = _settingsProxy.SetVpnTechnology(value);
            }
        }
    }
}
