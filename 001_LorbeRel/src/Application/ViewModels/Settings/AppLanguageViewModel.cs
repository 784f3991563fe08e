using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The app language settings item.
/// </summary>
public class AppLanguageViewModel : Screen
{
}
