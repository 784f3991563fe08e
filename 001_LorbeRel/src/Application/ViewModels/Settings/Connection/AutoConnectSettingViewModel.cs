using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection;

/// <summary>
/// The auto-connect settings item.
/// </summary>
public class AutoConnectSettingViewModel : Screen
{
}
