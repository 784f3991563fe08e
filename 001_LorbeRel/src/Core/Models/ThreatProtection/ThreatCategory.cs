namespace LorbeRel.Core.Models.ThreatProtection;

/// <summary>
/// A category of threats that protection covers; the caution bar lists the ones not covered.
/// </summary>
public class ThreatCategory
{
    public string Name { get; init; }
}
