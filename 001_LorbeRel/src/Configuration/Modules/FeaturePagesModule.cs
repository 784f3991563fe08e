using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Registration;
using LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;
using LorbeRel.Application.ViewModels.BreachScanner;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Meshnet;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.SecurityScore;
using MediatR;
using Microsoft.Extensions.DependencyInjection.Extensions;
using LorbeRel.Application.ViewModels.SecurityScore;
using DarkWebMonitor = LorbeRel.Application.ViewModels.DarkWebMonitor;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// The security pages as tabs of the main zone: threat protection (with its onboarding page), dark web monitor (also the place the
/// "breachscannersettings" deep link navigates to), breach scanner and security score; the meshnet window with its
/// invitation modals and the file transfer history, one each for the app's life. The bus hands a request to show the
/// security score to the tab the main screen holds, and accepted and cancelled transfers to the history.
/// </summary>
public static class FeaturePagesModule
{
    public static IServiceCollection AddFeaturePages(this IServiceCollection services)
    {
        return services
            .AddToMainZone<NewViews.ThreatProtection.Pages.ThreatProtectionView>("threat_protection", registration => registration
                .WithViewModel<ThreatProtectionViewModel>())
            .AddToMainZone<Views.DarkWebMonitor.MainView>("darkWebMonitor", registration => registration
                .WithViewModel<DarkWebMonitor.MainViewModel>()
                .WithNavigationUri("darkWebMonitor"))
            .AddToMainZone<Views.BreachScanner.BreachScannerView>("breach_scanner", registration => registration
                .WithViewModel<BreachScannerViewModel>())
            .AddToMainZone<Views.SecurityScore.SecurityScoreDashboardView>("security_score", registration => registration
                .WithViewModel<SecurityScoreDashboardViewModel>())
            .AddTransientNavigationTarget<DarkWebMonitor.MainViewModel>("darkWebMonitor")
            .AddTransient<ThreatProtectionViewModel>()
            .AddTransient<ThreatProtectionOnboardingViewModel>()
            .AddTransient<BreachScannerViewModel>()
            .AddSingleton<SecurityScoreDashboardViewModel>()
            .Replace(ServiceDescriptor.Transient<INotificationHandler<DisplaySecurityScoreTabMessage>>(
                provider => provider.GetRequiredService<SecurityScoreDashboardViewModel>()))
            .AddSingleton<MeshnetMainWindowContainerViewModel>()
            .AddTransient<MeshnetInviteModalContainerViewModel>()
            .AddTransient<MeshnetAcceptInviteModalContainerViewModel>()
            .AddSingleton<FileSharingHistoryViewModel>()
            .Replace(ServiceDescriptor.Transient<INotificationHandler<DalroFenAcceptFileTransfer>>(
                provider => provider.GetRequiredService<FileSharingHistoryViewModel>()))
            .Replace(ServiceDescriptor.Transient<INotificationHandler<DalroFenCancelTransfer>>(
                provider => provider.GetRequiredService<FileSharingHistoryViewModel>()))
            .Replace(ServiceDescriptor.Transient<INotificationHandler<Core.Messages.InAppNotifications.FileTransferChange>>(
                provider => provider.GetRequiredService<FileSharingHistoryViewModel>()));
    }
}
