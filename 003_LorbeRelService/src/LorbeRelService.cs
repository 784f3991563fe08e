/*
 * Runs the Windows service. Start builds the Autofac container, clears proxy settings left from an
 * earlier session, starts the bootstrapper and subscribes to restart requests. It then begins a
 * feature-config preload without waiting for it, and starts the resolved Service. Stop stops that
 * Service, then disposes the container, then clears both fields so the next start rebuilds
 * everything. A restart request runs stop and then start on a thread-pool task, so the same
 * instance cycles onto a fresh container.
 */
using System;
using System.ServiceProcess;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Service.Application;
using LorbeRel.Service.UserProxySettings;

namespace LorbeRel.Service
{
    /// <summary>
    /// The Windows service: its start builds the container and starts the service's parts, its stop
    /// stops them.
    /// </summary>
    public class LorbeRelService : ServiceBase
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();
        private IContainer _container;
        private Service _service;

        public LorbeRelService()
        {
            ServiceName = "lorberel-service";
        }

        public void Main(string[] args)
        {
            Run(this);
        }

        protected override void OnStart(string[] args)
        {
            _container = ContainerProvider.BuildContainer();
            _container.Resolve<IProxyResetService>().ResetProxyFromPreviousSession(true);
            _container.Resolve<Bootstrapper>().Start();
            _container.Resolve<ILifeCycleManager>().ApplicationRestartRequested += OnRestartRequested;
            // This is not awaited, so start continues while the preload runs; a failure is only
            // logged.
            PreloadFeatureConfig(_container.Resolve<IFeatureConfigPreloader>());
            _service = _container.Resolve<Service>();
            _service.Start();
        }

        protected override void OnStop()
        {
            _service?.Stop();
            _container?.Dispose();
            _service = null;
            _container = null;
        }

        private async void PreloadFeatureConfig(IFeatureConfigPreloader preloader)
        {
            try
            {
                await preloader.Preload();
            }
            catch (Exception e)
            {
                _log.Error("Feature config preload failed", e);
            }
        }

        private void OnRestartRequested(object sender, EventArgs e)
        {
            // The restart runs off the event's thread, because OnStop disposes the container that
            // owns the manager raising the event.
            Task.Run(() =>
            {
                _log.Info("Restarting service");
                OnStop();
                OnStart(Array.Empty<string>());
            });
        }
    }
}
