namespace LorbeRel.Core.Interfaces.FeatureConfig;

public interface IFeatureConfigFacade
{
    Task<bool> IsReferAFriendEnabled();

    Task<bool> UseMsToolkitNotificationToasts();
}
