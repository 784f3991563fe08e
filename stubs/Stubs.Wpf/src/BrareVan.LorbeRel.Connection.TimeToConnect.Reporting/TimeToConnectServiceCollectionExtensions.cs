// Stands in for the maker's feature library (BrareVan.LorbeRel.Connection.TimeToConnect.Reporting): registers only what the app's own code resolves from it.
using System;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;

namespace BrareVan.LorbeRel.Connection.TimeToConnect.Reporting
{
    public static class TimeToConnectServiceCollectionExtensions
    {
        public static IServiceCollection AddTimeToConnectReporting(this IServiceCollection services) => services
            .AddSingleton<TimeToConnectReporter>()
            .AddSingleton<INotificationHandler<UiConnectionClicked>>(provider => provider.GetRequiredService<TimeToConnectReporter>());
    }
}
