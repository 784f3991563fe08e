using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Models.Settings;
using Microsoft.Extensions.Options;

namespace LorbeRel.Infrastructure.FeatureConfig;

/// <summary>
/// The feature flags of the "LorbeRel" section of the remote config, read each time they are asked.
/// </summary>
public class FeatureConfigFacade : IFeatureConfigFacade
{
    private readonly IOptionsMonitor<LorbeRelFeatureConfig> _config;

    public FeatureConfigFacade(IOptionsMonitor<LorbeRelFeatureConfig> config)
    {
        _config = config;
    }

    public Task<bool> IsReferAFriendEnabled() => Task.FromResult(_config.CurrentValue.ReferAFriendEnabled);

    public Task<bool> UseMsToolkitNotificationToasts() => Task.FromResult(_config.CurrentValue.MsToolkitNotificationToastsEnabled);

    public Task<bool> IsNewPreviewNotificationsEnabled(CancellationToken cancellationToken) => Task.FromResult(_config.CurrentValue.NewPreviewNotificationsEnabled);
}
