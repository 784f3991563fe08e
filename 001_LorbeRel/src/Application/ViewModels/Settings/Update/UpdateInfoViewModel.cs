using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Update;

/// <summary>
/// The update information settings item.
/// </summary>
public class UpdateInfoViewModel : Screen
{
}
