using Microsoft.Extensions.Options;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Service.Contracts.Models.Settings;

namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// The connection preferences, read from the store shared with the service.
/// </summary>
public class ConnectionConfigFacade : IConnectionConfigFacade
{
    private readonly IOptionsMonitor<ConnectionPreferencesConfig> _preferences;

    public ConnectionConfigFacade(IOptionsMonitor<ConnectionPreferencesConfig> preferences)
    {
        _preferences = preferences;
    }

    public Task<VpnProtocol> GetVpnProtocol() => Task.FromResult(_preferences.CurrentValue.VpnProtocol);
}
