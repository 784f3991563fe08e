using BrareVan.LorbeRel.Network.Contracts.Insights;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.LorbeRel.Vpn.Contracts.Persistence;
using Caliburn.Micro;
using MediatR.Courier;

namespace LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

/// <summary>
/// The dashboard's IP and ISP tile: the address and provider this machine is seen with, looked up when the tile opens
/// and again each time the VPN connects or disconnects.
/// </summary>
public class IpAndIspInformationStatusViewModel : Screen
{
    private readonly IIpInsightsService _ipInsights;
    private bool _isWaitingForIpData;
    private bool _isIpLoadingFailure;
    private string? _ipAddress;
    private string? _ispName;

    public IpAndIspInformationStatusViewModel(IIpInsightsService ipInsights, ICourier courier)
    {
        _ipInsights = ipInsights;
        courier.SubscribeWeak<VpnConnectionStateChanged>(OnVpnConnectionStateChanged);
    }

    public bool IsWaitingForIpData
    {
        get => _isWaitingForIpData;
        private set => Set(ref _isWaitingForIpData, value);
    }

    public bool IsIpLoadingFailure
    {
        get => _isIpLoadingFailure;
        private set => Set(ref _isIpLoadingFailure, value);
    }

    public string? IpAddress
    {
        get => _ipAddress;
        private set => Set(ref _ipAddress, value);
    }

    public string? IspName
    {
        get => _ispName;
        private set => Set(ref _ispName, value);
    }

    public async Task LoadIpInformation(CancellationToken cancellationToken = default)
    {
        // The failure flag is reset at the start, so a retry that succeeds clears the earlier
        // error.
        IsWaitingForIpData = true;
        IsIpLoadingFailure = false;
        try
        {
            var insights = await _ipInsights.GetInsights(cancellationToken);
            IpAddress = insights.Ip;
            IspName = insights.Isp;
        }
        catch (Exception)
        {
            // Any exception, cancellation included, drops both values rather than leaving stale
            // ones, and flags the failure.
            IpAddress = null;
            IspName = null;
            IsIpLoadingFailure = true;
        }
        finally
        {
            // Runs on every path, so the waiting flag never stays set.
            IsWaitingForIpData = false;
        }
    }

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        await base.OnActivateAsync(cancellationToken);
        await LoadIpInformation(cancellationToken);
    }

    /// <summary>
    /// Only the connected and disconnected states trigger a new lookup. Other states leave the
    /// shown values as they are.
    /// </summary>
    private Task OnVpnConnectionStateChanged(VpnConnectionStateChanged message, CancellationToken cancellationToken)
        => message.State is VpnConnectionState.Connected or VpnConnectionState.Disconnected
            ? LoadIpInformation(cancellationToken)
            : Task.CompletedTask;
}
