/*
 * Exposes starting, stopping and checking the threat protection Windows service as a
 * single-instance WCF service that serves one call at a time, with errors passed to the
 * ServiceErrorHandler base.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Service.Application;
using LorbeRel.ServiceProxy.ThreatProtection;

namespace LorbeRel.Service.ThreatProtection
{
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
  public class ThreatProtectionProxy : ServiceErrorHandler, IThreatProtectionProxy
  {
    private readonly ThreatProtectionWindowsService _service;

    public ThreatProtectionProxy(ThreatProtectionWindowsService service, ICrashReporting crashReporting)
     : base(crashReporting)
    {
      _service = service;
    }

    public Task StartThreatProtectionService()
    {
      // Start and stop run on the thread pool and return that task, while IsRunning below reads
      // the state synchronously.
      return Task.Run(() => _service.StartService());
    }

    public Task StopThreatProtectionService()
    {
      return Task.Run(() => _service.StopService());
    }

    public Task<bool> IsRunning()
    {
      return Task.FromResult(_service.IsRunning());
    }
  }
}
