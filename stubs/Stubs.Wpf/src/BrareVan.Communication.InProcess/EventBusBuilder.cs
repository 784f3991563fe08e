// Stands in for the maker's in-process event bus (BrareVan.Communication.InProcess.EventBusBuilder): how the bus resolves handlers and which queues it runs.
using System;
using System.Collections.Generic;
using System.Threading;
using BrareVan.Communication.InProcess.Resolving;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.Communication.InProcess
{
    public class EventBusBuilder
    {
        private readonly IServiceCollection _services;

        public EventBusBuilder(IServiceCollection services)
        {
            _services = services;
        }

        public IDictionary<string, int> Queues { get; } = new Dictionary<string, int>();

        public Func<SynchronizationContext> UiContext { get; private set; }

        public EventBusBuilder UseServiceProviderFactory<T>()
            where T : MultiScopedServiceProviderFactory
        {
            _services.AddSingleton<MultiScopedServiceProviderFactory, T>();
            return this;
        }

        public EventBusBuilder AddDefaultQueue(string queueName, int batchSize)
        {
            Queues[queueName] = batchSize;
            return this;
        }

        public EventBusBuilder AddUiQueue(Func<SynchronizationContext> context, string queueName)
        {
            UiContext = context;
            Queues[queueName] = 1;
            return this;
        }
    }
}
