using LorbeRel.Core.Models.InAppNotifications;

namespace LorbeRel.Application.ViewModels.InAppNotifications;

/// <summary>
/// Gives a notification whose icon is missing the fallback icon.
/// </summary>
public interface IInAppNotificationImageFallbackProvider
{
    void ReplaceIconWithFallbackIfMissing(InAppNotificationData notificationData);
}
