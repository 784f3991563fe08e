namespace LorbeRel.Application.ViewModels.DedicatedIp;

/// <summary>
/// Which dedicated IP banner the search tab shows: none, the upsell (not bought) or the setup
/// (bought, not set up).
/// </summary>
public enum DedicatedIpBannerState
{
    None,
    Upsell,
    Setup,
}
