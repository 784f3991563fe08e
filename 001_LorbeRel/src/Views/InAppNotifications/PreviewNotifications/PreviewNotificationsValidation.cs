/*
 * Decides whether a preview notification may be shown. It returns true only when the application
 * is in focus or active and the in-app notification details container view model is not active at
 * the same time.
 */
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Core.Messages.InAppNotifications;

namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

public class PreviewNotificationsValidation(IAppFocusInspector appFocusInspector,
    InAppNotificationDetailsContainerViewModel inAppNotificationDetailsContainerViewModel)
    : IPreviewNotificationsValidation
{
    public bool IsValidToNotify()
    {
        return (appFocusInspector.IsApplicationInFocus() || appFocusInspector.IsApplicationActive())
               && !inAppNotificationDetailsContainerViewModel.IsActive;
    }
}
