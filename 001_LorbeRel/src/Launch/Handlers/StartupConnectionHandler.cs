/*
 * Acts on startup arguments for a logged-in user by publishing either a connect or a disconnect
 * request as a fire-and-forget event. For a connect, GetConnectionParameters tries targets in a
 * fixed order: a recent by name, a meshnet exit node when the server name contains ".nord", a
 * server by id or name, then a server group. It falls back to quick connect when no target is
 * given or the chosen lookup finds nothing. For a disconnect, it first suspends auto connect and
 * then tags the request with an origin derived from jump list use and whether the VPN is still
 * connecting. Every set of parameters gets connect analytics with an App or Jumplist origin.
 */
using System;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Toolkit.Uwp.Notifications;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.Helpers;
using LorbeRel.Core.Interfaces.AutoConnect;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Analytics;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.Vpn;
using BrareVan.LorbeRel.Security.Contracts.Models.Users;
using BrareVan.LorbeRel.Vpn.Contracts.Interfaces;
using BrareVan.LorbeRel.Vpn.Contracts.Persistence;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.Communication.InProcess;
using LorbeRel.Shared;
using MoonVpnConnectionState = BrareVan.LorbeRel.Vpn.Contracts.Persistence.VpnConnectionState;

namespace LorbeRel.Launch.Handlers;

public class StartupConnectionHandler
    : IOnInvokeWithArgs
{
    public StartupConnectionHandler(
        ICurrentUser currentUser,
        IAutoConnectSettingManager autoConnectSettingManager,
        IRecentsManager recentsManager,
        ICachedServers cachedServers,
        IExitNodesServers exitNodesServers,
        IConnectionConfigFacade connectionFlowConfigStore,
        IServerGroups groups,
        IServerPicker serverPicker,
        IVpnConnectionStateService vpnConnectionStateService,
        ILogger<StartupConnectionHandler> logger,
        IEventFacade eventFacade)
    {
        _currentUser = currentUser;
        _autoConnectSettingManager = autoConnectSettingManager;
        _recentsManager = recentsManager;
        _cachedServers = cachedServers;
        _exitNodesServers = exitNodesServers;
        _connectionFlowConfigStore = connectionFlowConfigStore;
        _groups = groups;
        _serverPicker = serverPicker;
        _vpnConnectionStateService = vpnConnectionStateService;
        _logger = logger;
        _eventFacade = eventFacade;
    }

    public async Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
    {
        // For a logged-out user the arguments are ignored entirely: there is no connect, no
        // disconnect and no auto connect suspension.
        if (_currentUser.User.IsLoggedIn())
        {
            await Connect(startupArgumentsAccessor.Arguments);
        }
    }

    private async Task Connect(IStartupArgs startupArgs)
    {
        // Only LorbeRelCoreException and OperationCanceledException are caught and logged; any
        // other exception propagates out of OnInvoke.
        try
        {
            // Connect takes precedence: when both flags are set, only the connect branch runs.
            if (startupArgs.Connect)
            {
                var parameters = await GetConnectionParameters(startupArgs);
                _eventFacade.PublishAndForget(new LegacyConnectionRequested(parameters));
            }
            else if (startupArgs.Disconnect)
            {
                // Awaited, so auto connect is already suspended before the disconnect request is
                // published.
                await _autoConnectSettingManager.SuspendAutoConnectOnManualDisconnect();

                // Only Connecting counts as in progress. For example, jump list while connecting
                // gives JumplistOnConnecting, and app while in any other state gives AppOnConnect.
                bool inProgress = _vpnConnectionStateService.VpnState == VpnState.Connecting;
                var parameters = new DisconnectAnalyticsData
                {
                    Origin = startupArgs.AttemptFromJumplist
                        ? inProgress ? DisconnectOrigin.JumplistOnConnecting : DisconnectOrigin.JumplistOnConnect
                        : inProgress ? DisconnectOrigin.AppOnConnecting : DisconnectOrigin.AppOnConnect
                };
                _eventFacade.PublishAndForget(new LegacyDisconnectRequested(parameters));
            }
        }
        catch (LorbeRelCoreException ncException)
        {
            _logger.LogError(ncException, "Failed to autoconnect");
        }
        catch (OperationCanceledException oce)
        {
            _logger.LogError(oce, "Autoconnect timed out");
        }
    }

    private async Task<UiConnectParameters> GetConnectionParameters(IStartupArgs startupArgs)
    {
        // Stays null when a branch's lookup misses, which lets the ??= below fall back to quick
        // connect.
        UiConnectParameters? connectionParameters = null;

        // A recent name wins over every other argument, even when a server or group name is also
        // present.
        if (!startupArgs.RecentName.IsNullOrEmpty())
        {
            connectionParameters = await GetConnectionParametersForRecent(startupArgs);
        }
        else if (!startupArgs.ServerName.IsNullOrEmpty() && startupArgs.ServerName.Contains(".nord"))
        {
            // A server name containing ".nord", for example "device.nord", is searched only among
            // meshnet exit nodes. A miss is not retried as a regular server but ends in quick
            // connect.
            connectionParameters = await GetConnectionParametersForMeshnet(startupArgs);
        }
        else if (startupArgs.ServerId != null || !startupArgs.ServerName.IsNullOrEmpty())
        {
            // Reached with a ServerId, or with a server name that lacks ".nord".
            connectionParameters = await GetConnectionParametersForDirectServer(startupArgs);
        }
        else if (!startupArgs.GroupName.IsNullOrEmpty())
        {
            // A group named P2P, in any case, returns quick connect parameters directly without
            // resolving any group.
            if (IsRequestingP2P(startupArgs.GroupName))
            {
                return await GetConnectionParametersForQuickConnect(startupArgs);
            }

            connectionParameters = await GetConnectionParametersForServerGroup(startupArgs);
        }

        // Covers both cases: no usable argument, and a lookup that missed in any branch above.
        connectionParameters ??= await GetConnectionParametersForQuickConnect(startupArgs);
        return connectionParameters;
    }

    private async Task<UiConnectParameters?> GetConnectionParametersForRecent(IStartupArgs startupArgs)
    {
        // Names are compared ignoring case; recents with a null name never match, and the first
        // match wins.
        var recent = (await _recentsManager.GetRecents()).FirstOrDefault(r =>
            r.Name?.Equals(startupArgs.RecentName, StringComparison.InvariantCultureIgnoreCase) == true);

        if (recent?.UiConnectParameters == null)
        {
            return null;
        }

        // Quick connect recents get the quick connect origins; every other recent type gets the
        // plain App or Jumplist origin.
        recent.UiConnectParameters.AnalyticsData = GetAnalyticsDataForRecent(startupArgs.AttemptFromJumplist, recent);
        return recent.UiConnectParameters;
    }

    private async Task<UiConnectParameters?> GetConnectionParametersForMeshnet(IStartupArgs startupArgs)
    {
        var servers = await _exitNodesServers.Servers();
        var server = servers
            .FirstOrDefault(s =>
                s.ServerConnectRelatedInfo.Name.Equals(startupArgs.ServerName, StringComparison.InvariantCultureIgnoreCase));

        if (server == null)
        {
            return null;
        }

        return new UiConnectParameters
        {
            ConnectionType = ConnectionType.MeshDevice,
            DirectServerToConnect = server,
            AnalyticsData = GetAnalyticsData(startupArgs.AttemptFromJumplist),
        };
    }

    private async Task<UiConnectParameters?> GetConnectionParametersForDirectServer(IStartupArgs startupArgs)
    {
        ServerDescription? server = null;
        // The id is used whenever ServerId is set, even if a server name is also given; the name
        // is looked up in the cached server list only when there is no id.
        if (startupArgs.ServerId is int serverId)
        {
            server = await _serverPicker.GetServerById(serverId);
        }
        else if (!startupArgs.ServerName.IsNullOrEmpty())
        {
            var servers = await _cachedServers.Servers();
            server = servers
                .FirstOrDefault(srv =>
                    srv.ServerConnectRelatedInfo.Name.Equals(startupArgs.ServerName, StringComparison.InvariantCultureIgnoreCase));
        }

        if (server == null)
        {
            return null;
        }

        return new UiConnectParameters
        {
            ConnectionType = ConnectionType.Server,
            DirectServerToConnect = server,
            AnalyticsData = GetAnalyticsData(startupArgs.AttemptFromJumplist),
        };
    }

    private async Task<UiConnectParameters?> GetConnectionParametersForServerGroup(IStartupArgs startupArgs)
    {
        var groups = await _groups.Groups();

        // First matches any group by name, ignoring case. Only if none matches does it try cities
        // by their "Country (City)" form, compared exactly and case-sensitively; for example,
        // country Germany with city Berlin gives "Germany (Berlin)".
        var serverGroup = groups.FirstOrDefault(g =>
            g.Name.Equals(startupArgs.GroupName, StringComparison.InvariantCultureIgnoreCase));

        serverGroup ??= groups
            .OfType<City>()
            .FirstOrDefault(g =>
                ToRegionDisplayName(g) == startupArgs.GroupName);

        if (serverGroup == null)
        {
            return null;
        }

        var result = new UiConnectParameters();

        // Types are tested in the order listed; a group matching none of the four types connects
        // as RecommendedServers.
        switch (serverGroup)
        {
            case Country:
                result.ConnectionType = ConnectionType.Country;
                break;
            case City:
                result.ConnectionType = ConnectionType.City;
                break;
            case CategoryCountry:
                result.ConnectionType = ConnectionType.CountryVirtualLocation;
                break;
            case CategoryCity:
                result.ConnectionType = ConnectionType.CityVirtualLocation;
                break;
            default:
                result.ConnectionType = ConnectionType.RecommendedServers;
                break;
        }

        // The server query comes from the group itself.
        result.Query = serverGroup.Query();
        result.AnalyticsData = GetAnalyticsData(startupArgs.AttemptFromJumplist);

        return result;
    }

    private bool IsRequestingP2P(string group) =>
        string.Equals(group, "P2P", StringComparison.InvariantCultureIgnoreCase);

    private static string ToRegionDisplayName(City city)
        => $"{city.CountryName} ({city.Name})";

    private async Task<UiConnectParameters> GetConnectionParametersForQuickConnect(IStartupArgs startupArgs)
    {
        var parameters = new UiConnectParameters();
        // Quick connect filters only by the configured VPN protocol, which is read again on each
        // call.
        parameters.Query = new VpnServerQueryBuilder()
            .OfVpnProtocol(await _connectionFlowConfigStore.GetVpnProtocol())
            .Build();
        parameters.ConnectionType = ConnectionType.QuickConnect;
        parameters.AnalyticsData = GetAnalyticsDataForQuickConnect(startupArgs.AttemptFromJumplist);

        return parameters;
    }

    private ConnectAnalyticsData GetAnalyticsDataForRecent(bool isFromJumpList, Recent recent)
    {
        if (recent.Type == RecentType.QuickConnect)
        {
            return GetAnalyticsDataForQuickConnect(isFromJumpList);
        }
        return GetAnalyticsData(isFromJumpList);
    }

    /// <summary>
    /// App is the origin unless the arguments mark the attempt as coming from the jump list.
    /// </summary>
    private ConnectAnalyticsData GetAnalyticsData(bool isFromJumpList)
        => new()
        {
            Origin = isFromJumpList
                ? ConnectOrigin.Jumplist
                : ConnectOrigin.App
        };

    /// <summary>
    /// Same choice as GetAnalyticsData, but with the quick connect variants of each origin.
    /// </summary>
    private ConnectAnalyticsData GetAnalyticsDataForQuickConnect(bool isFromJumpList)
        => new()
        {
            Origin = isFromJumpList
                ? ConnectOrigin.JumplistQuickConnect
                : ConnectOrigin.AppQuickConnect
        };

    private readonly ICurrentUser _currentUser;
    private readonly IAutoConnectSettingManager _autoConnectSettingManager;
    private readonly IRecentsManager _recentsManager;
    private readonly ICachedServers _cachedServers;
    private readonly IExitNodesServers _exitNodesServers;
    private readonly IConnectionConfigFacade _connectionFlowConfigStore;
    private readonly IServerGroups _groups;
    private readonly IServerPicker _serverPicker;
    private readonly IVpnConnectionStateService _vpnConnectionStateService;
    private readonly ILogger<StartupConnectionHandler> _logger;
    private readonly IEventFacade _eventFacade;
}
