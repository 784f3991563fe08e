namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// The split tunnelling settings shared with the service.
/// </summary>
public class SplitTunnelingConfigFacade : ISplitTunnelingConfigFacade
{
}
