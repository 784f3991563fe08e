/*
 * Registers each settings class with AddUserSettingsOptions, giving a user settings store key and
 * a section name. The internet kill switch, app kill switch and split tunnelling settings share
 * the "service" store and differ only by section. Connection flow and connection preferences each
 * have a store named like their section. Each method returns the collection so the calls chain.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Extensions;

namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// Binds each settings class to its section of the user settings store that keeps it.
/// </summary>
public static class ServiceSettingsConfigExtensions
{
    public static IServiceCollection AddConfigForConnectionFlowConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<ConnectionFlowConfig>((SettingsKey)"ConnectionFlow", "ConnectionFlow");

    public static IServiceCollection AddConfigForConnectionPreferencesConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<ConnectionPreferencesConfig>((SettingsKey)"ConnectionPreferences", "ConnectionPreferences");

    /// <summary>
    /// Changing a store key or a section name changes where that class's values are read from and
    /// written to, so both must match what the service uses.
    /// </summary>
    public static IServiceCollection AddConfigForInternetKillSwitchConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<InternetKillSwitchConfig>((SettingsKey)"service", "InternetKillSwitch");

    public static IServiceCollection AddConfigForAppKillSwitchConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<AppKillSwitchConfig>((SettingsKey)"service", "AppKillSwitch");

    public static IServiceCollection AddConfigForSplitTunnelingConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<SplitTunnelingConfig>((SettingsKey)"service", "SplitTunneling");
}
