/*
 * One server: its id, optional country and city ids, and connect details and place names that
 * start empty, not null.
 */
namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// A VPN server.
/// </summary>
public class ServerDescription
{
    public int Id { get; set; }
    public int? CountryId { get; set; }
    public int? CityId { get; set; }
    public ServerConnectRelatedInfo ServerConnectRelatedInfo { get; set; } = new();
    public ServerMetaData MetaData { get; set; } = new();
}
