/*
 * Registers one shared event aggregator, then hooks each component registration whose concrete
 * type handles its messages, so that every new instance is subscribed right after it is activated.
 */
using Autofac;
using Autofac.Core;
using Autofac.Core.Registration;
using Caliburn.Micro;

namespace LorbeRel.Configuration.Ioc.AutofacBootstrapping;

/// <summary>
/// Caliburn's event aggregator, with every resolved component that handles its messages (IHandle<T>)
/// subscribed to it on the UI thread.
/// </summary>
public class EventAggregationAutoSubscriptionModule : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
    }

    protected override void AttachToComponentRegistration(IComponentRegistryBuilder componentRegistry, IComponentRegistration registration)
    {
        // LimitType is the concrete type, so a handler counts even when it is registered under
        // another interface.
        if (!registration.Activator.LimitType.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IHandle<>)))
        {
            return;
        }

        registration.PipelineBuilding += (_, pipeline) => pipeline.Use(Autofac.Core.Resolving.Pipeline.PipelinePhase.Activation, (context, next) =>
        {
            // Activation must finish first, because the instance is not set until next has run.
            next(context);
            context.Resolve<IEventAggregator>().SubscribeOnUIThread(context.Instance!);
        });
    }
}
