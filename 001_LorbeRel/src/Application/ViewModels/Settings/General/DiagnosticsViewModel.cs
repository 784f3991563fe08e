using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The diagnostics settings item.
/// </summary>
public class DiagnosticsViewModel : Screen
{
}
