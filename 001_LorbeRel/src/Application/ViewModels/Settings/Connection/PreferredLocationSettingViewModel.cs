using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The preferred location settings item.
/// </summary>
public class PreferredLocationSettingViewModel : Screen
{
}
