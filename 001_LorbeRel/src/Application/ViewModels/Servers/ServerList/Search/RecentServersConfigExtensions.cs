using Microsoft.Extensions.DependencyInjection;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Extensions;

namespace LorbeRel.Application.ViewModels.Servers.ServerList.Search;

/// <summary>
/// Binds each settings class to its section of the user settings store that keeps it.
/// </summary>
public static class RecentServersConfigExtensions
{
    public static IServiceCollection AddConfigForRecentServersConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<RecentServersConfig>((SettingsKey)"RecentServers", "RecentServers");
}
