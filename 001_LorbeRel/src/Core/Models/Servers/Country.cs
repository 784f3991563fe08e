namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// A country's servers.
/// </summary>
public class Country : ServerGroup
{
}
