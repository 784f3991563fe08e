using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The app theme settings item.
/// </summary>
public class AppThemeViewModel : Screen
{
}
