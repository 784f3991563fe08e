using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Application.Services.Servers;

/// <summary>
/// Builds a server query step by step.
/// </summary>
public class VpnServerQueryBuilder
{
    private readonly VpnServerQuery _query = new();

    public VpnServerQueryBuilder OfVpnProtocol(VpnProtocol protocol)
    {
        _query.VpnProtocol = protocol;
        return this;
    }

    public VpnServerQuery Build() => _query;
}
