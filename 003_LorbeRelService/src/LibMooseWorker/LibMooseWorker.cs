/*
 * WCF endpoint that lets clients start the analytics worker and turn its event sending on or off.
 * It runs as a single instance with single concurrency, so it handles one call at a time.
 */
using LibMoose.Worker;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Resiliency;
using LorbeRel.Service.Application;
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using LibImpl = LorbeRel.ServiceProxy.LibMoose;

namespace LorbeRel.Service.LibMooseWorker
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class LibMooseWorker : ServiceErrorHandler, LibImpl.ILibMooseProxy
    {
        private readonly IWorkerStarter _service;
        private readonly IResiliencyUrls _urlProvider;

        public LibMooseWorker(IWorkerStarter service, ICrashReporting crashReporting,
            IResiliencyUrls urlProvider) : base(crashReporting)
        {
            _service = service;
            _urlProvider = urlProvider;
        }

        public async Task<bool> StartLibMooseWorker(string analyticsDatabaseLocation, bool sendEvents)
        {
            var url = "https://applytics." + await _urlProvider.Url;

            var result = _service.StartWorker(
                analyticsDatabaseLocation,
                url,
                sendEvents,
                500,
                10000);

            // A worker that is already running counts as success, so repeated start calls return
            // true.
            return result == WorkerResult.ALREADY_RUNNING || result == WorkerResult.OK;
        }

        public Task<bool> ToggleEventSend(bool doSentEvents)
        {
            return Task.FromResult(_service.SetSendEvents(doSentEvents) == WorkerResult.OK);
        }
    }
}
