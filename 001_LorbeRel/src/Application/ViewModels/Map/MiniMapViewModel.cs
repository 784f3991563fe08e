using System;
using System.Threading.Tasks;
using System.Windows;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.LorbeRel.Vpn.Contracts.Persistence;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Map.Messages;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Servers;
using MediatR.Courier;

namespace LorbeRel.Application.ViewModels.Map;

/// <summary>
/// The small map. Its view, once loaded, sets the delegates that move the map to a point, animated or at once. When
/// the VPN connects, the map glides to the city or country the connection was asked for. The map's content is laid
/// out in degrees: x is the longitude plus 180, y is 90 less the latitude.
/// </summary>
public class MiniMapViewModel : Screen
{
    private readonly IServerGroups _serverGroups;
    private VpnServerQuery? _requestedTarget;

    public MiniMapViewModel(IEventFacade eventFacade, ICourier courier, IServerGroups serverGroups)
    {
        _serverGroups = serverGroups;
        eventFacade.Subscribe<LegacyConnectionRequested>(OnConnectionRequested);
        courier.SubscribeWeak<VpnConnectionStateChanged>(OnVpnConnectionStateChanged);
    }

    public Func<AnimatedPanToPointRequest, Task>? AnimatedPanToPointRequested { get; set; }

    public Func<PanToPointRequest, Task>? PanToPointRequested { get; set; }

    /// <summary>
    /// The city or country of the connection asked for last, if the request named one.
    /// </summary>
    internal async Task<ServerGroup?> ConnectedLocation()
    {
        var query = _requestedTarget;
        var groups = await _serverGroups.Groups();
        return query?.CityId is { } cityId
            ? groups.FirstOrDefault(group => group is City or CategoryCity && group.Id == cityId)
            : query?.CountryId is { } countryId
                ? groups.FirstOrDefault(group => group is Country or CategoryCountry && group.Id == countryId)
                : null;
    }

    private Task OnConnectionRequested(LegacyConnectionRequested request, CancellationToken cancellationToken)
    {
        _requestedTarget = request.Parameters.Query;
        return Task.CompletedTask;
    }

    private async Task OnVpnConnectionStateChanged(VpnConnectionStateChanged message, CancellationToken cancellationToken)
    {
        if (message.State != VpnConnectionState.Connected || AnimatedPanToPointRequested == null)
        {
            return;
        }

        if (await ConnectedLocation() is { } location)
        {
            await PanTo(location);
        }
    }

    private Task PanTo(ServerGroup location)
        => AnimatedPanToPointRequested!(new AnimatedPanToPointRequest(new Point(location.Longitude + 180, 90 - location.Latitude)));
}
