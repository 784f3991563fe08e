using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The background process settings item.
/// </summary>
public class BackgroundProcessViewModel : Screen
{
}
