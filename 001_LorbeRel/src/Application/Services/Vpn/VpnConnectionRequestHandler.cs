using System.ServiceModel;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using LorbeRel.Application.Services.Recents;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Vpn;
using MediatR;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Application.Services.Vpn;

/// <summary>
/// Carries out the app's connection requests on the service: connect (to the server asked for, else to a server of the
/// kept list; quick connect with the set protocol) and disconnect. The state the service reaches comes back through its
/// callbacks (VpnConnectionStateService); the recents keep the request once it is connected.
/// </summary>
public class VpnConnectionRequestHandler :
    INotificationHandler<LegacyConnectionRequested>,
    INotificationHandler<LegacyQuickConnectRequested>,
    INotificationHandler<LegacyDisconnectRequested>
{
    private readonly IVpnConnectionManagerProxy _manager;
    private readonly ICachedServers _cachedServers;
    private readonly IConnectionConfigFacade _connectionConfig;
    private readonly RecentsManager _recents;
    private readonly ILogger<VpnConnectionRequestHandler> _logger;

    public VpnConnectionRequestHandler(
        IVpnConnectionManagerProxy manager,
        ICachedServers cachedServers,
        IConnectionConfigFacade connectionConfig,
        RecentsManager recents,
        ILogger<VpnConnectionRequestHandler> logger)
    {
        _manager = manager;
        _cachedServers = cachedServers;
        _connectionConfig = connectionConfig;
        _recents = recents;
        _logger = logger;
    }

    public Task Handle(LegacyConnectionRequested notification, CancellationToken cancellationToken) =>
        Call(() => Connect(notification.Parameters));

    public Task Handle(LegacyQuickConnectRequested notification, CancellationToken cancellationToken) =>
        Call(async () => await Connect(new UiConnectParameters
        {
            ConnectionType = ConnectionType.QuickConnect,
            Query = new VpnServerQueryBuilder().OfVpnProtocol(await _connectionConfig.GetVpnProtocol()).Build()
        }));

    public Task Handle(LegacyDisconnectRequested notification, CancellationToken cancellationToken) =>
        Call(() => _manager.Disconnect());

    /// <summary>
    /// The kept server list holds no load to rank by, so a query without a server takes the first server of the
    /// country or city it names, or the first server of all.
    /// </summary>
    private async Task Connect(UiConnectParameters parameters)
    {
        var query = parameters.Query;
        var server = parameters.DirectServerToConnect ?? (await _cachedServers.Servers()).FirstOrDefault(candidate =>
            (query?.CountryId == null || candidate.CountryId == query.CountryId) && (query?.CityId == null || candidate.CityId == query.CityId));
        if (server == null)
        {
            _logger.LogWarning("No server to connect to: the server list holds none for the request");
            return;
        }

        var protocol = parameters.Query?.VpnProtocol ?? await _connectionConfig.GetVpnProtocol();
        _recents.Requested(parameters, server);
        await _manager.Connect(new VpnConnectionProxy
        {
            ServerId = server.Id,
            ServerIp = server.ServerConnectRelatedInfo.Ip,
            ServerDomain = server.ServerConnectRelatedInfo.Hostname,
            DomainName = server.ServerConnectRelatedInfo.Hostname,
            VpnProtocol = Enum.TryParse<VpnProtocolProxy>(protocol.ToString(), out var proxyProtocol) ? proxyProtocol : VpnProtocolProxy.Udp
        });
    }

    private async Task Call(Func<Task> call)
    {
        try
        {
            await call();
        }
        catch (Exception ex) when (ex is CommunicationException or TimeoutException)
        {
            _logger.LogError(ex, "The service did not carry out the connection request");
        }
    }
}
