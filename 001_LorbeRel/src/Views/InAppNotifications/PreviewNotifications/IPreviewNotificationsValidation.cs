namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

/// <summary>
/// Whether a notification preview may be shown now.
/// </summary>
public interface IPreviewNotificationsValidation
{
    bool IsValidToNotify();
}
