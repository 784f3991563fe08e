namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// The app kill switch settings shared with the service ("service" store).
/// </summary>
public class AppKillSwitchConfig
{
}
