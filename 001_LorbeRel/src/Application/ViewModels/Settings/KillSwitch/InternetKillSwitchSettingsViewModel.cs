using Caliburn.Micro;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.Application.ViewModels.Settings.KillSwitch;

/// <summary>
/// The internet kill switch settings item: turning it on or off sets the service's internet kill switch.
/// </summary>
public class InternetKillSwitchSettingsViewModel : Screen
{
    private readonly ISettingsProxy _settingsProxy;
    private bool _isEnabled;

    public InternetKillSwitchSettingsViewModel(ISettingsProxy settingsProxy)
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
                _ = _settingsProxy.SetInternetKillSwitch(new InternetKillSwitchSettingsProxy { Enabled = value });
            }
        }
    }
}
