using Autofac;
using LorbeRel.Application;
using LorbeRel.Core.Contracts.Interfaces.Application;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// Registers ApplicationEvents as a single shared IApplicationEvents instance.
/// </summary>
internal class AppCoreServicesModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<ApplicationEvents, IApplicationEvents>();
    }
}
