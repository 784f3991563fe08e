/*
 * Offers restart requests as a service contract. One instance handles calls one at a time.
 * RestartAfterUpdate asks the life cycle manager for a service restart and returns an already
 * completed task, so the caller learns nothing of when the restart happens.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Service.Application;
using LorbeRel.ServiceProxy.Restart;

namespace LorbeRel.Service.Restart;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
public class WinServiceRestartProxy : ServiceErrorHandler, IRestartProxy
{
    private readonly ILifeCycleManager _lifeCycleManager;

    public WinServiceRestartProxy(ILifeCycleManager lifeCycleManager, ICrashReporting crashReporting)
        : base(crashReporting)
    {
        this._lifeCycleManager = lifeCycleManager;
    }

    public Task RestartAfterUpdate()
    {
        this._lifeCycleManager.RequestServiceRestart();
        return Task.CompletedTask;
    }
}
