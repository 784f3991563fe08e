using System.IO;
using System.Windows;
using Autofac;
using BrareVan.Liberation.Configuration;
using Caliburn.Micro;
using LorbeRel.Application;
using LorbeRel.Application.Core.ViewModels.Shell;
using LorbeRel.Configuration.Extensions.View;
using LorbeRel.Configuration.Ioc.UI;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.Analytics;
using LorbeRel.Launch;
using LorbeRel.Logging;
using LorbeRel.Modules;
using LorbeRel.Modules.Initializing;
using LorbeRel.Trace;
using LorbeRel.Views.Launch;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Configuration.Ioc.AutofacBootstrapping;

/// <summary>
/// The app's start and shutdown, in the order the steps depend on each other: single instance,
/// logging, modules, container, Caliburn, the start-up steps around showing the shell, then the
/// launch's arguments.
/// </summary>
internal sealed class AppBootstrapper : BootstrapperBase
{
    private readonly ApplicationGrpc _applicationGrpc = new();
    private MelranexContainer? _container;

    public AppBootstrapper()
        : base(useApplication: true)
    {
    }

    protected override void Configure()
    {
        AppTrace.Log.ExecuteStep(AppExecuteStep.BootstraperInit);
        // View models of Application.Core.ViewModels show the NewViews, those of Application.ViewModels the Views.
        ViewLocator.AddNamespaceMapping("LorbeRel.Application.Core.ViewModels", "LorbeRel.NewViews");
        ViewLocator.AddNamespaceMapping("LorbeRel.Application.ViewModels", "LorbeRel.Views");
        ViewLocator.AddNamespaceMapping("LorbeRel.Application.ViewModels.Shell", "LorbeRel.NewViews.Shell");
        ViewModelLocator.AddNamespaceMapping("LorbeRel.NewViews", "LorbeRel.Application.Core.ViewModels");
        ViewModelLocator.AddNamespaceMapping("LorbeRel.Views", "LorbeRel.Application.ViewModels");
        // Wraps Caliburn's view lookup; Configure runs once.
        ViewLocatorExtensions.UseViewScope();
    }

    protected override object GetInstance(Type service, string key)
        => key is null ? _container!.Container.Resolve(service) : _container!.Container.ResolveNamed(key, service);

    protected override IEnumerable<object> GetAllInstances(Type service)
        => (IEnumerable<object>)_container!.Container.Resolve(typeof(IEnumerable<>).MakeGenericType(service));

    protected override void BuildUp(object instance) => _container!.Container.InjectProperties(instance);

    protected override async void OnStartup(object sender, StartupEventArgs e)
    {
        AppTrace.Log.ExecuteStep(AppExecuteStep.Startup);
        var args = Environment.GetCommandLineArgs();
        // --help, --version and arguments not understood are answered on the console, and the app ends.
        if (Win32ConsoleInfoOutput.ConsoleWindowInvoked(args))
        {
            System.Windows.Application.Current.Shutdown();
            return;
        }

        // A second launch hands its arguments to the running app and ends.
        if (!await _applicationGrpc.CreateOrInvoke($"LorbeRel-{Environment.UserName}", args))
        {
            System.Windows.Application.Current.Shutdown();
            return;
        }

        // The event bus's UI queue posts to this thread.
        ShellSynchronizationContext.Capture();
        var logging = AppLogsConfigurator.CreateConfiguration();
        var logger = logging.BuildServiceProvider().GetRequiredService<ILogger<AppBootstrapper>>();

        var configuration = new ConfigurationManager();
        configuration.AddJsonFile(Path.Combine(SandboxAssembliesCache.EntryAssemblyDirectory(), "appsettings.json"), optional: true);

        AppTrace.Log.ExecuteStep(AppExecuteStep.ModulesLoad);
        var modules = ModuleLoaderFactory.Create(configuration).LoadModules();

        AppTrace.Log.DIBuildStart();
        _container = AppContainerBuilder.Build(modules, logging, configuration, (ex, message) => logger.LogError(ex, message));
        AppTrace.Log.DIBuildStop();
        _applicationGrpc.UseLoggers(Resolve<ILogger<ApplicationGrpc>>(), _container.Container.ResolveOptional<IBridaLiaAnalytics>()!);

        AppTrace.Log.ExecuteStep(AppExecuteStep.ModulesInit);
        await Resolve<ModuleInitializer>().Initialize();

        AppTrace.Log.ExecuteStep(AppExecuteStep.ComponentsInit);
        AppTrace.Log.AfterInitStart();
        await RunSteps<IAfterInit>(step => step.OnAfterInit(), logger);
        AppTrace.Log.AfterInitStop();

        AppTrace.Log.BeforeStartupStart();
        await RunSteps<IBeforeStartup>(step => step.OnBeforeStartup(), logger);
        AppTrace.Log.BeforeStartupStop();

        AppTrace.Log.ExecuteStep(AppExecuteStep.DisplayRootView);
        AppTrace.Log.BeforeDisplayRootViewStart();
        await RunSteps<Core.Interfaces.Startup.IBeforeDisplayRootView>(step => step.OnBeforeDisplayRootView(), logger);
        await DisplayRootViewForAsync<ShellViewModel>();
        AppTrace.Log.BeforeDisplayRootViewStop();

        AppTrace.Log.AfterStartupStart();
        await RunSteps<IAfterStartup>(step => step.OnAfterStartup(), logger);
        AppTrace.Log.AfterStartupStop();

        // An exit requested by another process (the installer, the diagnostics tool) ends the app.
        Resolve<AppShutdownMonitor>();

        AppTrace.Log.ExecuteStep(AppExecuteStep.ApplicationRun);
        // The first launch's arguments, then every later launch's, go through the same handlers.
        var bridaLia = Resolve<BridaLia>();
        _applicationGrpc.ListenForInvoke(bridaLia);
        await bridaLia.InvokeRunningInstance(args);
    }

    protected override void OnExit(object sender, EventArgs e)
    {
        AppTrace.Log.ExecuteStep(AppExecuteStep.Stopping);
        if (_container is not null)
        {
            AppTrace.Log.BeforeShutdownStart();
            // Off the UI thread, so a step awaiting the UI dispatcher cannot deadlock the exit.
            Task.Run(() => Resolve<AppShutdownExecutor>().Execute()).GetAwaiter().GetResult();
            AppTrace.Log.BeforeShutdownStop();

            AppTrace.Log.ContainerDispooseStart();
            _container.Dispose();
            AppTrace.Log.ContainerDispooseStop();
        }

        _applicationGrpc.Dispose();
    }

    private T Resolve<T>() where T : notnull => _container!.Resolve<T>();

    /// <summary>
    /// Runs each step in turn; a failing step is logged and the start goes on.
    /// </summary>
    private async Task RunSteps<T>(Func<T, Task> run, ILogger logger) where T : notnull
    {
        foreach (var step in Resolve<IEnumerable<T>>())
        {
            try
            {
                await run(step);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Start-up step {Step} failed", step.GetType().Name);
            }
        }
    }
}
