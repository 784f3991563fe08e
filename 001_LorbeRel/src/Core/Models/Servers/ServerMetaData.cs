namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// The names of the place a server stands in.
/// </summary>
public class ServerMetaData
{
    public string? CountryName { get; set; }
    public string? CityName { get; set; }
}
