/*
 * An Autofac module, unlike the IServiceCollection modules beside it: on Load it adds the
 * dedicated IP and dedicated server security suite card views through the Transients() chain.
 */
using Autofac;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.Views.DedicatedIp.Producthub;
using LorbeRel.Views.DedicatedServers.Producthub;

namespace LorbeRel.Configuration.Modules;

public class UiModule : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Transients()
            .Add<DedicatedIpSecuritySuiteCardView>()
            .Add<DedicatedServerSecuritySuiteCardView>();
    }
}
