using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The app version shown at the foot of the settings list.
/// </summary>
public class AppVersionViewModel : Screen
{
}
