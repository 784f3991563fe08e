/*
 * Attaches the subscription middleware to the resolve pipeline of each component registration.
 * Every activated instance therefore passes through it, and instances that handle events are
 * subscribed to the aggregator.
 */
using Autofac;
using Autofac.Core;
using Autofac.Core.Registration;
using Autofac.Core.Resolving.Pipeline;
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Ioc.ResolutionMiddleware;

namespace LorbeRel.DiagnosticsTool.Ioc.AutofacBootstrapping
{
    public sealed class EventAggregationAutoSubscriptionModule : Module
    {
        protected override void AttachToComponentRegistration(IComponentRegistryBuilder componentRegistry,
            IComponentRegistration registration)
        {
            registration.PipelineBuilding += (sender, pipeline) =>
            {
                // EndOfPhase places the middleware after the other middleware in its phase.
                pipeline.Use(new HandleResolvingMiddleWare(), MiddlewareInsertionMode.EndOfPhase);
            };
        }
    }
}
