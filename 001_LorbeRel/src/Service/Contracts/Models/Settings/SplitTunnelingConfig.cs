namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// The split tunnelling settings shared with the service ("service" store).
/// </summary>
public class SplitTunnelingConfig
{
}
