// Stands in for the maker's feature library (BrareVan.LorbeRel.Connection.TimeToConnect.Reporting): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Connection.TimeToConnect.Reporting
{
    public static class TimeToConnectServiceCollectionExtensions
    {
        public static IServiceCollection AddTimeToConnectReporting(this IServiceCollection services) => services;
    }
}
