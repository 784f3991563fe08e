namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The exceptions reporting flags, bound from the "ExceptionsReporting" section.
/// </summary>
public class ExceptionsReportingFeatureConfig
{
}
