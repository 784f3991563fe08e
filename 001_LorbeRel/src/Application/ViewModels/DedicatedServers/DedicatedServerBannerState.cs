namespace LorbeRel.Application.ViewModels.DedicatedServers;

/// <summary>
/// Which dedicated server banner the search tab shows: none, the upsell (not bought) or the setup
/// (bought, not set up).
/// </summary>
public enum DedicatedServerBannerState
{
    None,
    Upsell,
    Setup,
}
