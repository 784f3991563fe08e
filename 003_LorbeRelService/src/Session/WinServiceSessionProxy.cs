/*
 * Exposes SessionManager as a single-instance WCF service that handles one call at a time.
 * GenerateGuid starts a new session and returns its id. GetSession returns the current id without
 * changing it.
 */
namespace LorbeRel.Service.Session
{
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Application;
    using Core.Interfaces.ErrorHandling;
    using ServiceProxy.Session;

    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single)]
    public class WinServiceSessionProxy : ServiceErrorHandler, ISessionProxy
    {
        private readonly SessionManager _sessionManager;

        public WinServiceSessionProxy(
            SessionManager sessionManager,
            ICrashReporting crashReporting) : base(crashReporting)
        {
            _sessionManager = sessionManager;
        }

        public Task<Guid> GenerateGuid()
        {
            return Task.FromResult(_sessionManager.CreateNewGuid());
        }

        public Task<Guid> GetSession()
        {
            return Task.FromResult(_sessionManager.GetGuid());
        }
    }
}
