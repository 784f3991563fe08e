namespace LorbeRel.Core.Models.Servers;

/// <summary>
/// What a connection asks of the server it connects to.
/// </summary>
public class VpnServerQuery
{
    public LorbeRel.Core.Models.Vpn.VpnProtocol? VpnProtocol { get; set; }
    public int? CountryId { get; set; }
    public int? CityId { get; set; }
    public int? CategoryId { get; set; }
}
