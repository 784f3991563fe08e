using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings.General;

namespace LorbeRel.Application.Core.ViewModels.Settings;

/// <summary>
/// The settings overview page; it holds the log-out entry.
/// </summary>
public class SettingsOverviewViewModel : Screen
{
    public SettingsOverviewViewModel(LogoutViewModel logout)
    {
        Logout = logout;
    }

    public LogoutViewModel Logout { get; }
}
