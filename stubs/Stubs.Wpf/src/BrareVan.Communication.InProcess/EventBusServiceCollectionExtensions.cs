// Stands in for the maker's in-process event bus (BrareVan.Communication.InProcess.AddEventBus): MediatR over the
// entry assembly's handlers, with the courier for delegate subscriptions.
using System;
using System.Reflection;
using MediatR.Courier;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.Communication.InProcess
{
    public static class EventBusServiceCollectionExtensions
    {
        public static IServiceCollection AddEventBus(this IServiceCollection services, Action<EventBusBuilder> configure)
        {
            var builder = new EventBusBuilder(services);
            configure(builder);
            services.AddSingleton(builder);
            services.AddSingleton<MediatRCourier>();
            services.AddSingleton<ICourier>(provider => provider.GetRequiredService<MediatRCourier>());
            services.AddMediatR(config =>
            {
                config.RegisterServicesFromAssembly(Assembly.GetEntryAssembly() ?? typeof(EventBusBuilder).Assembly);
                config.NotificationPublisherType = typeof(CourierNotificationPublisher);
            });
            return services;
        }
    }
}
