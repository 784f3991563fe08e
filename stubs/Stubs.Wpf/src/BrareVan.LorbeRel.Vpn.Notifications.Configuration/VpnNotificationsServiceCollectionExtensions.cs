// Stands in for the maker's feature library (BrareVan.LorbeRel.Vpn.Notifications.Configuration): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Vpn.Notifications.Configuration
{
    public static class VpnNotificationsServiceCollectionExtensions
    {
        public static IServiceCollection AddVpnNotifications(this IServiceCollection services) => services;
    }
}
