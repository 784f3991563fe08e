using Caliburn.Micro;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.KillSwitch;

/// <summary>
/// The app kill switch settings item: turning it on or off sets the service's kill switch.
/// </summary>
public class AppKillSwitchSettingsViewModel : Screen
{
    private readonly ISettingsProxy _settingsProxy;
    private bool _isEnabled;

    public AppKillSwitchSettingsViewModel(ISettingsProxy settingsProxy)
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
                _ = _settingsProxy.SetKillSwitch(new KillSwitchSettingsProxy { Enabled = value });
            }
        }
    }
}
