using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "launch minimised" settings item.
/// </summary>
public class StartMinimizedViewModel : Screen
{
}
