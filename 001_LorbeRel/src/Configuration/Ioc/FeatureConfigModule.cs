using Autofac;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Infrastructure.FeatureConfig;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Ioc;

/// <summary>
/// Registers the feature flags' facade.
/// </summary>
public class FeatureConfigModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        // No asSelf flag, so FeatureConfigFacade is exposed only as IFeatureConfigFacade.
        builder
            .Singletons()
            .Add<FeatureConfigFacade, IFeatureConfigFacade>();
    }
}
