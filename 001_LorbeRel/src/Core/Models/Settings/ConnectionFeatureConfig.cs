namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The connection feature flags, bound from the "Connection" section.
/// </summary>
public class ConnectionFeatureConfig
{
}
