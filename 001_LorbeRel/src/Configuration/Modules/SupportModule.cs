/*
 * Adds the support center as a main-zone tab keyed "support", giving it its view model, the
 * navigation URI "supportCenter", an automation id and a user journey event for tab clicks.
 */
using Microsoft.Extensions.DependencyInjection;
using LorbeRel.Application.ViewModels.SupportCenter;
using LorbeRel.Views.SupportCenter;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;

namespace LorbeRel.Configuration.Modules;

public static class SupportModule
{
    public static IServiceCollection AddSupport(this IServiceCollection services)
    {
        return services.AddToMainZone<SupportCenterView>("support",
            r => r.WithViewModel<SupportCenterViewModel>()
                .WithNavigationUri("supportCenter")
                .WithAutomationId("SupportCenterButton")
                .WithUserJourneyEvent("SupportCenterTabClicked"));
    }
}
