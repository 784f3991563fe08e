/*
 * WCF endpoint that clients call to check whether the service can take requests. IsServiceReady
 * always returns true, so getting a reply is itself the readiness signal, and a service that
 * cannot be reached shows up as a failed call.
 */
using LorbeRel.Service.Application;
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using LibImpl = LorbeRel.ServiceProxy.ServiceChannelStatus;

namespace LorbeRel.Service.ServiceChannelStatus
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class ServiceChannelStatusManagerProxy : ServiceErrorHandler, LibImpl.IServiceChannelStatusProxy
    {
        public ServiceChannelStatusManagerProxy(Core.Interfaces.ErrorHandling.ICrashReporting crashReporting) : base(crashReporting)
        {
        }

        public Task<bool> IsServiceReady()
        {
            return Task.FromResult(true);
        }
    }
}
