/*
 * Registers startup and launch components with Autofac in two chains: argument handling, the
 * main-window request handler, the argument parser, the step thread executor and BridaLia under
 * Singletons(), then three startup handlers under Transients().
 */
using Autofac;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Launch;
using LorbeRel.Launch.Handlers;
using LorbeRel.Launch.StartupArguments;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules
{
    internal class AppStartupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .Singletons()
                .Add<StartupArgumentsManager>(null, true, true)
                .Add<MainWindowRequestHandler>(null, true)
                .Add<StartupArgsParser, IStartupArgsParser>()
                .Add<BrareVan.LorbeRel.Startup.Executors.StepThreadExecutor, BrareVan.LorbeRel.Startup.Executors.IStepThreadExecutor>()
                .Add<BridaLia>();

            // This chain is separate so that these handlers go through Transients() instead of the
            // Singletons() group above.
            builder
                .Transients()
                .Add<FirstRunHandler>(null, true)
                .Add<StartupConnectionHandler>(null, true)
                .Add<DeeplinkStartupHandler>(null, true);
        }
    }
}
