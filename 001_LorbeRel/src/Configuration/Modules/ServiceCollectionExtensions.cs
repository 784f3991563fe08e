/*
 * Adds the old dashboard container view to the main zone under the key "dashboard_old", paired
 * with its view model and the "DashboardTabClicked" user journey event.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using LorbeRel.Application.ViewModels.Dashboard;
using LorbeRel.Views.Dashboard;

namespace LorbeRel.Configuration.Modules;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// nameof yields the plain string "DashboardOldContainerViewModel", so renaming that class also
    /// changes the automation id.
    /// </summary>
    public static IServiceCollection AddOldDashboard(this IServiceCollection services) =>
        services.AddToMainZone<DashboardOldContainerView>("dashboard_old", registration =>
            registration.WithViewModel<DashboardOldContainerViewModel>()
                .WithAutomationId(nameof(DashboardOldContainerViewModel))
                .WithUserJourneyEvent("DashboardTabClicked"));
}
