using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "launch minimised" settings item: it stores the app setting the window placement tracker reads at start.
/// </summary>
public class StartMinimizedViewModel : Screen
{
    private readonly IAppSettingsManager _appSettingsManager;

    public StartMinimizedViewModel(IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;
    }

    public bool IsEnabled
    {
        get => _appSettingsManager.Get().StartMinimized;
        set
        {
            _appSettingsManager.Save(settings => settings.StartMinimized = value);
            NotifyOfPropertyChange();
        }
    }
}
