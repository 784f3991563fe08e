/*
 * Feature flags that are read asynchronously; only the preview check can be cancelled through a
 * token.
 */
namespace LorbeRel.Core.Interfaces.FeatureConfig;

public interface IFeatureConfigFacade
{
    Task<bool> IsReferAFriendEnabled();

    Task<bool> UseMsToolkitNotificationToasts();

    Task<bool> IsNewPreviewNotificationsEnabled(CancellationToken cancellationToken);
}
