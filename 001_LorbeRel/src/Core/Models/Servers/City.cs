namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// A city's servers.
/// </summary>
public class City : ServerGroup
{
    public string CountryName { get; set; }
    public int CountryId { get; set; }
}
