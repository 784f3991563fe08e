using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The log-out entry of the settings.
/// </summary>
public class LogoutViewModel : Screen
{
}
