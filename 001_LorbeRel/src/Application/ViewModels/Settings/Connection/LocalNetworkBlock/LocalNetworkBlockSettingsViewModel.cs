using Caliburn.Micro;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection.LocalNetworkBlock;

/// <summary>
/// The local network block settings item: turning it on or off sets the service's local network block.
/// </summary>
public class LocalNetworkBlockSettingsViewModel : Screen
{
    private readonly ISettingsProxy _settingsProxy;
    private bool _isEnabled;

    public LocalNetworkBlockSettingsViewModel(ISettingsProxy settingsProxy)
    {
        _settingsProxy = settingsProxy;
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (Set(ref _isEnabled, value))
            {
                _ = _settingsProxy.SetLocalNetworkBlock(value);
            }
        }
    }
}
