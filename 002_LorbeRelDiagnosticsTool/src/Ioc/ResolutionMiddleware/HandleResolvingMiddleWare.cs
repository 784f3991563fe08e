/*
 * Activation middleware that subscribes event-handling instances to the event aggregator once they
 * are built. It then hands an unsubscribe action to the resolving lifetime scope, so the
 * subscription ends when that scope is disposed.
 */
using System;
using System.Linq;
using Autofac;
using Autofac.Core.Resolving.Pipeline;
using Caliburn.Micro;

namespace LorbeRel.DiagnosticsTool.Ioc.ResolutionMiddleware
{
    public class HandleResolvingMiddleWare : IResolveMiddleware
    {
        public void Execute(ResolveRequestContext context, Action<ResolveRequestContext> next)
        {
            // The rest of the pipeline runs first so that context.Instance holds the activated
            // object.
            next(context);
            // Instances that implement no IHandle<> interface are returned without a subscription.
            if (context != null && !IsIHandle(context.Instance)) return;

            var scope = context.Resolve<ILifetimeScope>();
            var aggregator = context.Resolve<IEventAggregator>();

            aggregator.Subscribe(context.Instance);

            var disposable = new DisposableAction(() => { aggregator.Unsubscribe(context.Instance); });

            // For singletons resolved from the root container, this unsubscribe runs when the
            // container is disposed in OnExit.
            scope.Disposer.AddInstanceForDisposal(disposable);
        }

        public PipelinePhase Phase => PipelinePhase.Activation;

        private bool IsIHandle(object instance)
        {
            // Any closed IHandle<T> matches. An instance handling several message types still gets
            // a single subscription.
            return instance.GetType().GetInterfaces().Any(i =>
                i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IHandle<>));
        }
    }
}
