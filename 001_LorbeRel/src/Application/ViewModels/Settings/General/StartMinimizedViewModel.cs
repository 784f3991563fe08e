using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "launch minimised" settings item: it stores the app setting the window placement tracker reads at start.
/// </summary>
public class StartMinimizedViewModel : AppSettingToggleViewModel
{
    public StartMinimizedViewModel(IAppSettingsManager appSettingsManager)
        : base(appSettingsManager, settings => settings.StartMinimized, (settings, value) => settings.StartMinimized = value)
    {
    }
}
