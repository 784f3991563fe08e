/*
 * Registers the cloud host view in the main zone under the key "cloudStorage", together with its
 * view model, the "CloudHostTabClicked" user journey event and the "CloudTab" automation id.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using LorbeRel.Application.ViewModels.EvriLix;
using LorbeRel.Views.EvriLix;

namespace LorbeRel.Configuration.Modules;

public static class EvriLixModule
{
    public static IServiceCollection AddEvriLix(this IServiceCollection services) =>
        services.AddToMainZone<CloudHostView>("cloudStorage", registration =>
            registration.WithViewModel<CloudHostViewModel>().WithUserJourneyEvent("CloudHostTabClicked").WithAutomationId("CloudTab"));
}
