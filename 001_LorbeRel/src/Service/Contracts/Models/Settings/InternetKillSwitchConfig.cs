namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// The internet kill switch settings shared with the service ("service" store).
/// </summary>
public class InternetKillSwitchConfig
{
}
