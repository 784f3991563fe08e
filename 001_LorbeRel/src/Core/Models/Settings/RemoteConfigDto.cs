namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The remote configuration, bound from the root of the app configuration.
/// </summary>
public class RemoteConfigDto
{
}
