/*
 * Registers the onboarding flow with the service collection: two view models under the keys
 * "Onboarding" and "OnboardingPromotional", and OnboardingStarter as one shared IOnInvokeWithArgs
 * implementation.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Registration;
using LorbeRel.Application.ViewModels.LeapOnboarding;
using OnboardingPromotional = LorbeRel.Application.ViewModels.OnboardingPromotional;

namespace LorbeRel.Configuration.Modules;

public static class OnboardingModule
{
    public static IServiceCollection AddOnboarding(this IServiceCollection services)
    {
        // Both view models are named MainViewModel, so the namespace alias keeps the promotional
        // one apart from the imported one.
        return services.
            AddTransientNavigationTarget<MainViewModel>("Onboarding").
            AddTransientNavigationTarget<OnboardingPromotional.MainViewModel>("OnboardingPromotional").
            AddSingleton<LorbeRel.Core.Contracts.Interfaces.Startup.IOnInvokeWithArgs, OnboardingStarter>();
    }
}
