/*
 * A notification message whose members are all settable auto-properties, used for preview
 * notifications. AreaName starts as "RightArea" unless it is set otherwise, and the callbacks stay
 * null until they are assigned.
 */
using Melranex.UI.Controls.Notifications;

namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

internal class OldPreviewNotificationAreaMessage : INotificationMessage
{
    public string Id { get; set; }
    public object Content { get; set; }
    public TimeSpan? ExpirationTime { get; set; }
    public TimeSpan? GracePeriod { get; set; }
    public string AreaName { get; set; } = "RightArea";
    public Action OnClick { get; set; }
    public Action OnClose { get; set; }
    public Action OnShown { get; set; }
    public Action OnCloseClick { get; set; }
}
