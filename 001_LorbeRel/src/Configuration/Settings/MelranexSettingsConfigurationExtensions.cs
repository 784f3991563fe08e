/*
 * Sets up the settings layer at startup. It exposes the given configuration manager as
 * IConfiguration and registers app-settings config, then declares named user-settings stores, each
 * backed by a SQLite file. Most of those stores also get a migration that reads old values from
 * the SettingsDto section of a per-user JSON file, passed through a key mapper. Connection and
 * service stores use the IPC variant of SQLite on files under the service config path and declare
 * no migration here. The method ends by binding option types to configuration sections, where
 * several types share one section, and returns the collection.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using BrareVan.Infrastructure.Settings.Extensions;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Sqlite.Extensions;
using BrareVan.Infrastructure.Settings.Sqlite.Ipc.Extensions;
using BrareVan.LorbeRel.AbTesting.Models;
using BrareVan.LorbeRel.DarkWebMonitor.Models;
using BrareVan.LorbeRel.Meshnet.Contracts.Models;
using BrareVan.LorbeRel.Meshnet.Contracts.Settings;
using BrareVan.LorbeRel.Monitor.Models;
using BrareVan.LorbeRel.Network.Contracts.Settings;
using BrareVan.LorbeRel.Products.Models;
using BrareVan.LorbeRel.Security.Authentication.Login.ViewModels;
using BrareVan.LorbeRel.Security.UI.Models;
using LorbeRel.Application.UIServices.EducationalMessage;
using LorbeRel.Application.ViewModels.Servers.ServerList.Search;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Models.Settings;
using LorbeRel.FeatureConfig;
using LorbeRel.Infrastructure.Settings;
using LorbeRel.Service.Contracts.Models.Settings;
using LorbeRel.Configuration.Settings.Migration;
using Path = System.IO.Path;

namespace LorbeRel.Configuration.Settings;

internal static class MelranexSettingsConfigurationExtensions
{
    /// <summary>
    /// Most stores below point at this same file, each under its own SettingsKey.
    /// </summary>
    private static readonly string _localUserSettingsFile = Path.Combine(ApplicationPaths.LocalAppData, "settings.db");
    /// <summary>
    /// Meshnet gets a file of its own in a Settings subfolder, apart from settings.db.
    /// </summary>
    private static readonly string _meshnetSettingsFile = Path.Combine(ApplicationPaths.LocalAppData, "Settings", "meshnet.db");
    /// <summary>
    /// Per-user legacy JSON file named after the user-name hash; it is the migration source for
    /// most stores. All three paths are static and computed when the class is first touched, so
    /// ApplicationPaths and UserNameProvider must already be usable at that point.
    /// </summary>
    private static readonly string _userSettingsFile = Path.Combine(ApplicationPaths.ServiceConfig.UserSettingsFolderPath,
        $"{UserNameProvider.UserNameHash}.json");

    /// <summary>
    /// Called with the app's configuration manager; it returns the same collection so further
    /// registrations can be chained.
    /// </summary>
    public static IServiceCollection ConfigureSettings(this IServiceCollection services, IConfigurationManager configuration)
    {
        // The factory hands back the very manager passed in, not a copy built at registration
        // time.
        services.AddSingleton<IConfiguration>(_ => configuration);
        services.AddConfigForAppSettings();

        // Most stores follow this pattern: a SQLite file, a migration fed by the SettingsDto
        // section of the legacy JSON, and a mapper that turns legacy keys into store keys. The
        // shown mappers prefix each output key with their store's name, e.g. Products:.
        services.AddUserSettings((SettingsKey)"local")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("0E75AD29-2DB3-4072-A2B9-DA07298C62FF")) // Always add a unique migration id
            .FromJson(_userSettingsFile) // Add additional migration sources
            .FromSection("SettingsDto") // Configure migration sources
            .AddKeyMapper<GeneralAppSettingsMapper>(); // Configure migration for specific cases
        // Products takes the legacy DedicatedIpUpsellBannerClosed flag through
        // AppDealsSettingsMapper. The DedicatedIpUpsell store below uses a different mapper for
        // the banner-shown and notification flags.
        services.AddUserSettings((SettingsKey)"Products")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("5B31E8FD-CF75-4116-BE11-24E81D8B57E6"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<AppDealsSettingsMapper>();
        services.AddConfigForDedicatedIpUpsellConfig();
        services.AddUserSettings((SettingsKey)"DedicatedIpUpsell")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("16C01996-D650-4195-BDFF-EB42D11B422F"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<DedicatedIpUpsellConfigKeyMapper>();
        services.AddConfigForConnectionRatingConfig();
        services.AddUserSettings((SettingsKey)"ConnectionRating")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("3F8B2C47-9D1E-4A6B-B5C3-7E2F0A9D4C18"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<ConnectionRatingConfigKeyMapper>();
        services.AddConfigForSurveyStateConfig();
        // No migration or legacy source is declared for Surveys.
        services.AddUserSettings((SettingsKey)"Surveys")
            .UseSqlite(_localUserSettingsFile);
        services.AddConfigForEducationalMessageConfig();
        services.AddConfigForConnectionDetailsConfig();
        // Only this migration uses FromLatestJsonFile. Its mapper ignores legacy values and always
        // writes ShowConnectionDetails as True.
        services.AddUserSettings((SettingsKey)"ConnectionDetails")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("7a3e9c1d-6f42-4b8a-9d27-e51c8a3f6b91"))
            .FromLatestJsonFile(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<ShowConnectionDetailsConfigKeyMapper>();
        services.AddConfigForRecentServersConfig();
        services.AddUserSettings((SettingsKey)"RecentServers")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("2BC3A529-9176-41F1-B339-7D24D30CDC3F"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<RecentServersConfigKeyMapper>();
        services.AddConfigForAutoProtocolChangeConfig();
        services.AddUserSettings((SettingsKey)"AutoProtocolChange")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("4F681D84-C7D3-4B22-8F27-8889E61D1DB1"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<AutoProtocolChangeConfigKeyMapper>();
        services.AddConfigForWifiSecConfig();
        services.AddUserSettings((SettingsKey)"WifiSec")
            .UseSqlite(_localUserSettingsFile)
            .AddMigration(new Guid("C2E8A4F1-7B3D-4E59-9A16-3D5F8B0E2C74"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<WifiSecConfigKeyMapper>();
        services.AddConfigForMeshnetUserConfig();
        // Only meshnet uses meshnet.db. Its mapper writes every flag in its table, using defaults
        // when a legacy value is missing.
        services.AddUserSettings((SettingsKey)"meshnet")
            .UseSqlite(_meshnetSettingsFile) // meshnet.db
            .AddMigration(new Guid("9D4E7B21-5C3A-4F86-A1E2-6B8D0C47F395"))
            .FromJson(_userSettingsFile)
            .FromSection("SettingsDto")
            .AddKeyMapper<MeshnetUserConfigKeyMapper>();
        // CustomDns, ConnectionIntent, ConnectionFlow and ConnectionPreferences all share
        // ConnectionConfigFile through the IPC variant.
        services.AddUserSettings((SettingsKey)"CustomDns")
            .UseSqliteWithIpc(ApplicationPaths.ServiceConfig.ConnectionConfigFile);
        services.AddUserSettings((SettingsKey)"ConnectionIntent")
            .UseSqliteWithIpc(ApplicationPaths.ServiceConfig.ConnectionConfigFile);
        services.AddConfigForConnectionFlowConfig();
        // Registered as singletons, so each resolution from this container gets the same status
        // object and the same facade instance.
        services.AddSingleton<ConnectionFlowMigrationStatus>();
        services.AddSingleton<ConnectionPreferencesMigrationStatus>();
        services.AddSingleton<IConnectionConfigFacade, ConnectionConfigFacade>();
        services.AddUserSettings((SettingsKey)"ConnectionFlow")
            .UseSqliteWithIpc(ApplicationPaths.ServiceConfig.ConnectionConfigFile);
        services.AddConfigForConnectionPreferencesConfig();
        services.AddUserSettings((SettingsKey)"ConnectionPreferences")
            .UseSqliteWithIpc(ApplicationPaths.ServiceConfig.ConnectionConfigFile);
        services.AddConfigForCloseAppDuringScanConfig();
        services.AddConfigForInternetKillSwitchConfig();
        services.AddConfigForAppKillSwitchConfig();
        services.AddSingleton<AppKillSwitchMigrationStatus>();
        services.AddSingleton<IAppKillSwitchConfigFacade, AppKillSwitchConfigFacade>();
        // The service store uses ServiceConfig.FilePath, a different file from the connection
        // stores above, also through IPC.
        services.AddUserSettings((SettingsKey)"service")
            .UseSqliteWithIpc(ApplicationPaths.ServiceConfig.FilePath);
        services.AddConfigForSplitTunnelingConfig();
        services.AddSingleton<SplitTunnelingMigrationStatus>();
        services.AddSingleton<ISplitTunnelingConfigFacade, SplitTunnelingConfigFacade>();

        // Settings bindings
        return services.BindOptions<RemoteConfigDto>()
            .BindOptions<CustomDnsConfig>("CustomDns")
            .BindOptions<SharedFeatureConfig>("SharedConfig")
            .BindOptions<ConnectionFeatureConfig>("Connection")
            .BindOptions<LorbeRelFeatureConfig>("LorbeRel")
            .BindOptions<NetworkFeatureConfig>("LorbeRel")
            .BindOptions<NetworkSharedFeatureConfig>("SharedConfig")
            .BindOptions<NetworkConnectionFeatureConfig>("Connection")
            .BindOptions<AbTestsFeatureConfig>("AbTests")
            .BindOptions<SecuritySettings>()
            .BindOptions<ProductSettings>()
            .BindOptions<DedicatedServerSettings>()
            .BindOptions<DarkWebMonitorProductSettings>()
            .BindOptions<MeshnetSettings>("Meshnet")
            .BindOptions<MeshnetFeatureConfig>("Meshnet")
            .BindOptions<LibmooseEventFeatureConfig>("LibmooseEventsToggle")
            .BindOptions<LorbeRelServiceFeatureConfig>("LorbeRelService")
            .BindOptions<ExceptionsReportingFeatureConfig>("ExceptionsReporting")
            .BindOptions<LoginFeatureConfig>("Login")
            .BindOptions<MonitorFeatureConfig>("Monitor");
    }
}
