using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.InAppNotifications;

/// <summary>
/// The window that shows one in-app notification in full; while it is active no previews are shown.
/// </summary>
public class InAppNotificationDetailsContainerViewModel : Screen
{
}
