using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "start on startup" settings item.
/// </summary>
public class StartOnStartupViewModel : Screen
{
}
