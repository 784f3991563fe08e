using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The update information settings item.
/// </summary>
public class UpdateInfoViewModel : Screen
{
}
