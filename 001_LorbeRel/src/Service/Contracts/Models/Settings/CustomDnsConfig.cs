namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// The custom DNS feature flags, bound from the "CustomDns" section.
/// </summary>
public class CustomDnsConfig
{
}
