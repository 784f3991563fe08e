namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The shared feature flags, bound from the "SharedConfig" section.
/// </summary>
public class SharedFeatureConfig
{
}
