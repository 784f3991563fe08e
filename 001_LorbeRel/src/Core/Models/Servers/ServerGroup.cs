namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// A named group of servers (a country, a city, a category).
/// </summary>
public class ServerGroup
{
    public int Id { get; set; }
    public string Name { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}
