using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The background process settings item.
/// </summary>
public class BackgroundProcessViewModel : Screen
{
}
