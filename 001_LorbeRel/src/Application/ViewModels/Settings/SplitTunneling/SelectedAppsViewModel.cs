using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.SplitTunneling;

/// <summary>
/// The split tunnelling selected apps settings item.
/// </summary>
public class SelectedAppsViewModel : Screen
{
}
