using Autofac;
using LorbeRel.Application;
using LorbeRel.Core.Contracts.Interfaces.Application;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// Registers the app's core services (application events, event facade, life cycle, UI dispatcher),
/// one shared instance each.
/// </summary>
internal class AppCoreServicesModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<ApplicationEvents, IApplicationEvents>()
            .Add<EventFacade>(null, true)
            .Add<LifeCycleManager, Core.Interfaces.Application.ILifeCycleManager>()
            .Add<Application.Dispatchers.UiDispatcher>(null, true);
    }
}
