using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;
using Melranex.UI.Controls.Theming;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The app theme settings item: the theme the user picks is stored and applied to the app's views. The stored theme
/// applies when the item is built (the settings tab builds its items at start).
/// </summary>
public class AppThemeViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public AppThemeViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
        if (Enum.TryParse<Theme>(appSettingsManager.Get().AppTheme, out var stored))
        {
            ThemeChangedListener.CurrentTheme = stored;
        }
    }

    public IEnumerable<Theme> Themes => Enum.GetValues<Theme>();

    public Theme Theme
    {
        get => ThemeChangedListener.CurrentTheme;
        set
        {
            _appSettingsManager.Save(settings => settings.AppTheme = value.ToString());
            ThemeChangedListener.CurrentTheme = value;
            NotifyOfPropertyChange();
        }
    }
}
