/*
 * Places the recents list and the connection-state panels on the dashboard, each view paired with
 * its view model under a string key.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;
using LorbeRel.Application.ViewModels.Servers.Recents;
using LorbeRel.Views.Connection.Dashboard.Views;
using LorbeRel.Views.Servers.Recents;

namespace LorbeRel.Configuration.Modules;

public static class ServersExtensions
{
    public static IServiceCollection AddServers(this IServiceCollection services)
    {
        // LeapRecentsViewModel is also registered as a singleton, so every resolve from the
        // container gets one shared instance.
        return services
            .AddToDashboard<LeapRecentsView, LeapRecentsViewModel>("recents")
            .AddSingleton<LeapRecentsViewModel>();
    }

    public static IServiceCollection AddConnectionState(this IServiceCollection services)
    {
        // No lifetime is added here for either view model beyond what AddToDashboard itself sets
        // up.
        return services
            .AddToDashboard<ConnectionStateContainerView, ConnectionStateContainerViewModel>(
                "connection")
            .AddToDashboard<IpAndIspInformationStatusView, IpAndIspInformationStatusViewModel>(
                "ipinfoonmap");
    }
}
