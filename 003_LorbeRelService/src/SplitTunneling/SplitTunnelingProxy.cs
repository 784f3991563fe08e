/*
 * Offers split tunneling as a service contract. One instance handles calls one at a time.
 * SetSplitTunnelingSettings maps the incoming proxy settings to service settings and hands them on
 * with the running client app path. GetSplitTunnelingStatus wraps the service's answer. Both do
 * their work synchronously and return finished tasks.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Service.Application;
using LorbeRel.Service.VpnService;
using LorbeRel.ServiceProxy.SplitTunneling;

namespace LorbeRel.Service.SplitTunneling;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
public class SplitTunnelingProxy : ServiceErrorHandler, ISplitTunnelingProxy
{
    private readonly SplitTunnelingService _splitTunnelingService;

    private readonly ProxyContractsMapper _mapper;

    public SplitTunnelingProxy(SplitTunnelingService splitTunnelingService, ProxyContractsMapper mapper, ICrashReporting crashReporting)
        : base(crashReporting)
    {
        this._splitTunnelingService = splitTunnelingService;
        this._mapper = mapper;
    }

    public Task SetSplitTunnelingSettings(SplitTunnelingSettingsProxy settings)
    {
        // CurrentRunningClientApp is read from the unmapped proxy object. The service adds it to
        // the app list only in Inverted mode.
        this._splitTunnelingService.SetSplitTunnelingSettings(this._mapper.Map(settings), settings.CurrentRunningClientApp);
        return Task.CompletedTask;
    }

    public Task<SplitTunnelingStatus> GetSplitTunnelingStatus()
    {
        return Task.FromResult(this._splitTunnelingService.GetSplitTunnelingStatus());
    }
}
