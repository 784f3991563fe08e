using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The app language settings item.
/// </summary>
public class AppLanguageViewModel : Screen
{
}
