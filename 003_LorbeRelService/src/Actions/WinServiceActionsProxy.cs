/*
 * Exposes ActionsManager as a WCF service. One shared instance serves every call, one call at a
 * time, and both operations finish synchronously and return tasks that are already complete.
 * Errors go to the ServiceErrorHandler base, which receives the crash reporting.
 */
namespace LorbeRel.Service.Actions
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Application;
    using Core.Interfaces.ErrorHandling;
    using ServiceProxy.Action;

    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single)]
    public class WinServiceActionsProxy : ServiceErrorHandler, IActionProxy
    {
        private readonly ActionsManager _actionsManager;

        public WinServiceActionsProxy(
            ActionsManager actionsManager,
            ICrashReporting crashReporting) : base(crashReporting)
        {
            _actionsManager = actionsManager;
        }

        public Task SaveAction(string actionName, string actionJson)
        {
            _actionsManager.SaveAction(actionName, actionJson);
            // Task.FromResult(true) only supplies a completed Task; the bool is never read.
            return Task.FromResult(true);
        }

        public Task<IEnumerable<string>> GetActions(string actionName)
        {
            return Task.FromResult(_actionsManager.GetActions(actionName));
        }
    }
}
