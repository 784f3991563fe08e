namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The analytics events toggle, bound from the "LibmooseEventsToggle" section.
/// </summary>
public class LibmooseEventFeatureConfig
{
}
