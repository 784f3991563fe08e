using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The app theme settings item: it stores the theme the user picked.
/// </summary>
public class AppThemeViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public AppThemeViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
    }

    public string? Theme
    {
        get => _appSettingsManager.Get().AppTheme;
        set
        {
            _appSettingsManager.Save(settings => settings.AppTheme = value);
            NotifyOfPropertyChange();
        }
    }
}
