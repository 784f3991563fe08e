using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The auto-connect settings item: turning it on or off stores the app's auto-connect setting; turning it on ends a
/// suspension left by a manual disconnect.
/// </summary>
public class AutoConnectSettingViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public AutoConnectSettingViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
    }

    public bool IsEnabled
    {
        get => _appSettingsManager.Get().AutoConnect;
        set
        {
            _appSettingsManager.Save(settings =>
            {
                settings.AutoConnect = value;
                settings.IsAutoConnectSuspended &= !value;
            });
            NotifyOfPropertyChange();
        }
    }
}
