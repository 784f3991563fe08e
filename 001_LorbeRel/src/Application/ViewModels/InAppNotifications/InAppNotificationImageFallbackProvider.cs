using LorbeRel.Core.Models.InAppNotifications;

namespace LorbeRel.Application.ViewModels.InAppNotifications;

/// <summary>
/// A notification without an icon shows the app's fallback image.
/// </summary>
public class InAppNotificationImageFallbackProvider : IInAppNotificationImageFallbackProvider
{
    public const string FallbackIcon = "pack://application:,,,/LorbeRel;component/src/Resources/Assets/Images/InAppNotificationFallback.png";

    public void ReplaceIconWithFallbackIfMissing(InAppNotificationData notificationData)
    {
        // Whitespace counts as missing. An icon that is present is left untouched.
        if (string.IsNullOrWhiteSpace(notificationData.AppNotification.Icon))
        {
            notificationData.AppNotification.Icon = FallbackIcon;
            // The fallback is a PNG, so an earlier SVG flag must be cleared.
            notificationData.AppNotification.IsImageSvg = false;
        }
    }
}
