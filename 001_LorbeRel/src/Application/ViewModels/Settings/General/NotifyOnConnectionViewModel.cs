using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.General;

/// <summary>
/// The "show VPN notifications" settings item.
/// </summary>
public class NotifyOnConnectionViewModel : Screen
{
}
