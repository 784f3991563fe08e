/*
 * Registers the statistics group title on the dashboard and maps deep-link action names to their
 * handler types. Each method returns the same collection, so the registrations chain fluently from
 * the host's setup code.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.Extensions;
using LorbeRel.Application.ViewModels.Dashboard;
using LorbeRel.Launch.DeepLinkHandlers.Handlers;

namespace LorbeRel.Configuration.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddStatisticsGroupTitle(this IServiceCollection services)
        {
            // The view model is registered as a singleton before being added to the dashboard
            // under the key "statisticsGroupTitle".
            return services.AddSingleton<StatisticsGroupTitleViewModel>()
                .AddToDashboard<Views.Dashboard.StatisticsGroupTitleView, StatisticsGroupTitleViewModel>(
                    "statisticsGroupTitle");
        }

        /// <summary>
        /// Each action name maps to one handler type. The MFA handler answers three names and is
        /// configured with IgnoreValidation set, while the event-publishing handler answers two
        /// names given as a collection expression.
        /// </summary>
        public static IServiceCollection AddDeeplinkHandlers(this IServiceCollection services) =>
            services.AddQaHandlers()
                .AddDeepLink<ConnectDeepLinkActionHandler>("connect")
                .AddDeepLink<MfaFinishedDeepLinkActionHandler>(
                    new[]
                    {
                        "mfa_finished", "mfa_setup",
                        "mfa_setup_web"
                    },
                    c => { c.IgnoreValidation = true; })
                .AddDeepLink<OpenNotificationsDeepLinkActionHandler>("messages")
                .AddDeepLink<StartMelranexPassInstallerActionHandler>("install_melranexpass")
                .AddDeepLink<EnsConnectionErrorDeepLinkActionHandler>("ens_connection_error")
                .AddDeepLink<TelioVpnConnectionErrorDeepLinkActionHandler>("telio_connection_error")
                .AddDeepLink<EventPublishingDeepLinkActionHandler>(
                    [
                        "dedicatedipfromnotificationbuy",
                        "dedicatedipfromnotificationclose"
                    ]);

        /// <summary>
        /// Returns the collection unchanged, so the chain starts without adding any handlers.
        /// </summary>
        private static IServiceCollection AddQaHandlers(this IServiceCollection services) => services;
    }
}
