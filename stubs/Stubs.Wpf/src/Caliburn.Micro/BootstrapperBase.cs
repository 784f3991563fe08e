// Stands in for Caliburn.Micro.BootstrapperBase (Caliburn.Micro's WPF platform part, not served): hooks the
// WPF application's start and exit, hands the container to Caliburn's IoC and shows the root view model.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        private bool _isInitialized;

        /// <summary>
        /// Unlike Caliburn.Micro, which hooks the application's events when Initialize runs, this
        /// stub hooks Startup and Exit here, calls Initialize itself at Startup and handles no
        /// DispatcherUnhandledException.
        /// </summary>
        protected BootstrapperBase(bool useApplication = true)
        {
            if (useApplication && Application.Current != null)
            {
                Application.Current.Startup += (sender, e) =>
                {
                    Initialize();
                    OnStartup(sender, e);
                };
                Application.Current.Exit += (sender, e) => OnExit(sender, e);
            }
        }

        /// <summary>Configures the container once and points Caliburn's IoC and UI thread at it.</summary>
        public void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }

            // Unlike Caliburn.Micro, this stub collects no assemblies for AssemblySource before
            // Configure runs.
            _isInitialized = true;
            PlatformProvider.Current = new XamlPlatformProvider();
            Configure();
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
        }

        protected virtual void Configure()
        {
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
        }

        protected Task DisplayRootViewForAsync<TViewModel>(IDictionary<string, object> settings = null)
        {
            return DisplayRootViewForAsync(typeof(TViewModel), settings);
        }

        protected Task DisplayRootViewForAsync(Type viewModelType, IDictionary<string, object> settings = null)
        {
            var windowManager = IoC.Get<IWindowManager>();

            return windowManager.ShowWindowAsync(IoC.GetInstance(viewModelType, null), null, settings);
        }
    }
}
