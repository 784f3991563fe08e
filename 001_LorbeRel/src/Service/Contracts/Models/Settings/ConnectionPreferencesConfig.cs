using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// The connection preferences shared with the service ("ConnectionPreferences" store).
/// </summary>
public class ConnectionPreferencesConfig
{
    public VpnProtocol VpnProtocol { get; set; }
}
