/*
 * Registers the credit card expiration view as transient and places it on the dashboard under the
 * key "credit_card_expiration", paired with DashboardCreditCardExpirationViewModel.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions;
using LorbeRel.Application.ViewModels.Expiration;
using LorbeRel.Views.Expiration;

namespace LorbeRel.Configuration.Modules
{
    public static class AlertsModule
    {
        public static IServiceCollection AddAlertsModule(this IServiceCollection services)
        {
            return services.AddTransient<CreditCardExpirationView>()
                .AddToDashboard<CreditCardExpirationView, DashboardCreditCardExpirationViewModel>("credit_card_expiration");
        }
    }
}
