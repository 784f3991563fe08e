using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "show VPN notifications" settings item: it stores whether the app notifies on connection changes.
/// </summary>
public class NotifyOnConnectionViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public NotifyOnConnectionViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
    }

    public bool IsEnabled
    {
        get => _appSettingsManager.Get().NotifyOnConnection;
        set
        {
            _appSettingsManager.Save(settings => settings.NotifyOnConnection = value);
            NotifyOfPropertyChange();
        }
    }
}
