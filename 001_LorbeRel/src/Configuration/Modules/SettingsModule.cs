/*
 * Builds the settings area: a settings tab in the main zone, then named groups for general,
 * connection, kill switch, split tunneling and privacy and terms, each group call followed by its
 * item calls, and two app version items at the end. AddSettings is the only public entry, and it
 * chains the private helpers so each returns the same collection for the next. Each item pairs a
 * view with a view model under a string key, either as two type arguments or through a
 * WithViewModel call in a callback. The tab's view model also answers OpenSettings notifications,
 * tying the message bus to that single tab instance.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Extensions;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Settings.General;
using LorbeRel.Application.ViewModels.Settings.Update;
using LorbeRel.Application.ViewModels.Settings.KillSwitch;
using LorbeRel.Application.ViewModels.Settings.SplitTunneling;
using LorbeRel.Application.ViewModels.Settings.Connection;
using LorbeRel.Application.ViewModels.Settings.Connection.LocalNetworkBlock;
using LorbeRel.Application.ViewModels.Settings.Connection.AllowIncomingConnectionsBlock;
using LorbeRel.Application.ViewModels.Settings.Connection.PostQuantumCryptography;
using LorbeRel.Resources;
using LorbeRel.Views.Settings;
using LorbeRel.Views.Settings.General;
using LorbeRel.Views.Settings.KillSwitch;
using LorbeRel.Views.Settings.SplitTunneling;
using LorbeRel.Views.Settings.Update;
using LorbeRel.Views.Settings.Connection;
using LorbeRel.Views.Settings.Connection.AllowIncomingConnectionsBlock;
using LorbeRel.Views.Settings.Connection.LocalNetworkBlock;
using LorbeRel.Views.Settings.Connection.PostQuantumCryptography;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using BrareVan.LorbeRel.Security.UI.DataConsent.ViewModels;
using BrareVan.LorbeRel.Security.UI.DataConsent.Views;
using BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.ViewModels;
using BrareVan.LorbeRel.Security.UI.PrivacyAndTerms.Views;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using LorbeRel.Application.ViewModels.Settings.Account;
using LorbeRel.Application.Core.ViewModels.UserFeedback.Form.Modal;
using LorbeRel.Core.Messages.Settings;
using MediatR;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace LorbeRel.Configuration.Modules;

public static class SettingsModule
{
    /// <summary>
    /// The call order differs from the declaration order below: connection comes before kill switch
    /// and split tunneling, and the collection receives registrations in this call order. The last
    /// two items both take AppVersionViewModel with different views and keys, and they are added
    /// after the privacy group with no group call of their own.
    /// </summary>
    public static IServiceCollection AddSettings(this IServiceCollection services)
    {
        return services
            .AddSettingsTab()
            .AddGeneral()
            .AddConnection()
            .AddKillSwitch()
            .AddSplitTunneling()
            .AddPrivacyAndTerms()
            .AddSettingsItem<AppVersionView, AppVersionViewModel>("appVersion")
            .AddSettingsItem<AppVersionInfoView, AppVersionViewModel>("app_version_info");
    }


    /// <summary>
    /// The settings tab of the main zone, one for the app's life with its account page; the bus hands a request to
    /// open a settings section to that tab, not to a new one.
    /// </summary>
    private static IServiceCollection AddSettingsTab(this IServiceCollection services)
    {
        // The OpenSettings handler is a transient factory, yet it returns the singleton
        // SettingsTabViewModel, so every handler resolve hands back the same tab instance rather
        // than a new one. This compiles only because that view model can be used as
        // INotificationHandler<OpenSettings>. If an earlier descriptor for that service type
        // exists, Replace removes the first one found before adding this factory; with none, it
        // simply adds it. MyAccountViewModel and MfaViewModel are singletons as well, living for
        // the container's life like the tab.
        return services
            .AddToMainZone<SettingsTabView>("settings", registration => registration
                .WithViewModel<SettingsTabViewModel>()
                .WithAutomationId("SettingsTab"))
            .AddSingleton<SettingsTabViewModel>()
            .AddSingleton<MyAccountViewModel>()
            .AddSingleton<MfaViewModel>()
            .Replace(ServiceDescriptor.Transient<INotificationHandler<OpenSettings>>(
                provider => provider.GetRequiredService<SettingsTabViewModel>()));
    }

    private static IServiceCollection AddGeneral(this IServiceCollection services)
    {
        // This value is used only as the analytics OnShow name, while the group itself is keyed
        // "general", so the two strings differ, unlike the privacy group, where one constant
        // serves both.
        const string generalItemPrefix = "general_settings";

        // This group sets WithMenuTitle and WithExtendedTitle, where kill switch, connection and
        // split tunneling use WithTitle and WithSubTitle. Language, theme and privacy use the
        // callback form with WithViewModel; the rest pass view and view model as type arguments.
        // AddTransient for FeedbackModalViewModel sits mid-chain because it also returns the
        // collection, so the chain carries on to the update item.
        return services
            .AddSettingsGroup("general", registration => registration
                .WithIcon(Melranex.UI.Controls.Controls.Icons.IconTypes.Settings)
                .WithAutomationId("GeneralSettings")
                .WithUserJourneyEvent("GeneralSettingsSelected")
                .WithAnalytics(new GroupAnalytics { OnShow = generalItemPrefix })
                .WithMenuTitle(TranslationKeys.TitleGeneral)
                .WithExtendedTitle(TranslationKeys.TitleGeneral))
            .AddSettingsItem<StartOnStartupView, StartOnStartupViewModel>("startup")
            .AddSettingsItem<StartMinimizedView, StartMinimizedViewModel>("launch_minimized")
            .AddSettingsItem<NotifyOnConnectionView, NotifyOnConnectionViewModel>("show_vpn_notifs")
            .AddSettingsItem<AppLanguageView>("language",
                registration => { registration.WithViewModel<AppLanguageViewModel>(); })
            .AddSettingsItem<AppThemeView>("theme",
                registration => { registration.WithViewModel<AppThemeViewModel>(); })
            .AddSettingsItem<BackgroundProcessView, BackgroundProcessViewModel>("bg_process")
            .AddSettingsItem<DiagnosticsView, DiagnosticsViewModel>("diagnostics")
            .AddTransient<FeedbackModalViewModel>()
            .AddSettingsItem<UpdateInfoView, UpdateInfoViewModel>("update")
            .AddSettingsItem<DataConsentSettingsView>("privacy",
                registration => { registration.WithViewModel<DataConsentSettingsViewModel>(); });
    }

    private static IServiceCollection AddKillSwitch(this IServiceCollection services)
    {
        // Here the constant is the group key itself, and this group sets no analytics, unlike the
        // general and privacy and terms groups.
        const string killSwitchItemPrefix = "ks";

        return services
            .AddSettingsGroup(killSwitchItemPrefix,
                registration => registration
                    .WithIcon(Melranex.UI.Controls.Controls.Icons.IconTypes.Power)
                    .WithAutomationId("KillSwitchSettings")
                    .WithUserJourneyEvent("KillSwitchSettingsSelected")
                    .WithTitle(TranslationKeys.TitleKillSwitch)
                    .WithSubTitle(TranslationKeys.DescriptionNotUnderstanding))
            .AddSettingsItem<AppKillSwitchSettingsView, AppKillSwitchSettingsViewModel>(
                "app_killswitch")
            .AddSettingsItem<InternetKillSwitchSettingsView, InternetKillSwitchSettingsViewModel>(
                "internet_killswitch");
    }

    private static IServiceCollection AddConnection(this IServiceCollection services)
    {
        // Used as the group key; this group has a title but no subtitle and no analytics. Its
        // items are registered in the order chained below, from protocol through allow_incoming,
        // and only dns uses the callback form.
        const string connectionItemPrefix = "connection";

        return services
            .AddSettingsGroup(connectionItemPrefix,
                registration => registration
                    .WithIcon(Melranex.UI.Controls.Controls.Icons.IconTypes.Connection)
                    .WithAutomationId("ConnectionSettings")
                    .WithUserJourneyEvent("ConnectionSettingsSelected")
                    .WithTitle(TranslationKeys.TitleConnection))
            .AddSettingsItem<ProtocolSelectionView, ProtocolSelectionViewModel>("protocol")
            .AddSettingsItem<PostQuantumCryptographySettingsView, PostQuantumCryptographySettingsViewModel>(
                "postquantum")
            .AddSettingsItem<PreferredLocationSettingView, PreferredLocationSettingViewModel>(
                "preferred_location")
            .AddSettingsItem<AutoConnectSettingView, AutoConnectSettingViewModel>("autoconnect")
            .AddSettingsItem<TrustedWifiView, TrustedWifiViewModel>("trustedwifi")
            .AddSettingsItem<DnsSettingView>("dns",
                registration => { registration.WithViewModel<DnsSettingViewModel>(); })
            .AddSettingsItem<LocalNetworkBlockSettingsView, LocalNetworkBlockSettingsViewModel>(
                "localnetwork")
            .AddSettingsItem<AllowIncomingConnectionView, AllowIncomingConnectionViewModel>(
                "allow_incoming");
    }


    private static IServiceCollection AddPrivacyAndTerms(
        this IServiceCollection services)
    {
        // One constant is both the group key and the analytics OnShow name, so renaming it changes
        // both at once.
        const string prefix = "privacy_and_terms";

        // The icon comes from a different IconTypes namespace than the other groups use. The entry
        // item registers no view model of its own; its callback adds an inner view keyed
        // "privacy_preferences" with PrivacyPreferencesViewModel.
        return services
            .AddSettingsGroup(prefix,
                registration => registration
                    .WithUserJourneyEvent("PrivacyAndTermsSelected")
                    .WithAutomationId("PrivacyAndTermsSettings")
                    .WithIcon(BrareVan.UI.Aurora.Controls.Controls.Icons.IconTypes.PrivacyPolicy)
                    .WithMenuTitle(TranslationKeys.TitlePrivacyAndTerms)
                    .WithExtendedTitle(TranslationKeys.TitlePrivacyAndTerms)
                    .WithAnalytics(new GroupAnalytics { OnShow = prefix }))
            .AddSettingsItem<PrivacyPreferencesEntryView>(
                "privacy_preferences_entry",
                registration => registration.AddInnerView<PrivacyPreferencesView, PrivacyPreferencesViewModel>(
                    "privacy_preferences",
                    inner =>
                    {
                        // The inner view's title and subtitle are set on the object the callback
                        // receives, not through the With chain the groups use.
                        inner.Title = TranslationKeys.TitlePrivacyPreferences;
                        inner.Subtitle = TranslationKeys.DescriptionCookiesPreferencesButton;
                    }))
            .AddSettingsItem<PrivacyAndTermsLinksView, PrivacyAndTermsLinksViewModel>(
                "privacy_and_terms_links");
    }

    private static IServiceCollection AddSplitTunneling(this IServiceCollection services)
    {
        // Used only as the group key; the two item keys below extend it with "_toggle" and
        // "_selected_apps".
        const string splitTunnelingItemPrefix = "split_tunneling";

        return services
            .AddSettingsGroup(splitTunnelingItemPrefix,
                registration => registration
                    .WithUserJourneyEvent("SplitTunnelingSettingsSelected")
                    .WithAutomationId("SplitTunnelingSettings")
                    .WithIcon(Melranex.UI.Controls.Controls.Icons.IconTypes.SplitTunneling)
                    .WithTitle(TranslationKeys.TitleSplitTunneling)
                    .WithSubTitle(TranslationKeys.DescriptionSplitTunneling))
            .AddSettingsItem<SplitTunnelingView, SplitTunnelingViewModel>(
                "split_tunneling_toggle")
            .AddSettingsItem<SelectedAppsView, SelectedAppsViewModel>(
                "split_tunneling_selected_apps");
    }
}
