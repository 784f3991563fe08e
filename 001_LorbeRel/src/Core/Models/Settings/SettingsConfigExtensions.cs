/*
 * Registers each settings class as options bound from a user settings store, one extension method
 * per class, each giving a store key cast to SettingsKey and a section name within that store.
 * Each returns what AddUserSettingsOptions returns, so the calls can chain at start-up.
 */
using Microsoft.Extensions.DependencyInjection;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Extensions;

namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// Binds each settings class to the store that keeps it.
/// </summary>
public static class SettingsConfigExtensions
{
    /// <summary>
    /// Shares the "local" store with CloseAppDuringScanConfig under its own section;
    /// AppSettingsManager writes StartMinimized to this store as "AppSettings:StartMinimized".
    /// </summary>
    public static IServiceCollection AddConfigForAppSettings(this IServiceCollection services) =>
        services.AddUserSettingsOptions<AppSettings>((SettingsKey)"local", "AppSettings");

    /// <summary>
    /// Here and in the next five methods, the store key and the section name are the same string.
    /// </summary>
    public static IServiceCollection AddConfigForDedicatedIpUpsellConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<DedicatedIpUpsellConfig>((SettingsKey)"DedicatedIpUpsell", "DedicatedIpUpsell");

    public static IServiceCollection AddConfigForConnectionRatingConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<ConnectionRatingConfig>((SettingsKey)"ConnectionRating", "ConnectionRating");

    public static IServiceCollection AddConfigForSurveyStateConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<SurveyStateConfig>((SettingsKey)"Surveys", "Surveys");

    public static IServiceCollection AddConfigForConnectionDetailsConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<ConnectionDetailsConfig>((SettingsKey)"ConnectionDetails", "ConnectionDetails");

    public static IServiceCollection AddConfigForAutoProtocolChangeConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<AutoProtocolChangeConfig>((SettingsKey)"AutoProtocolChange", "AutoProtocolChange");

    public static IServiceCollection AddConfigForWifiSecConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<WifiSecConfig>((SettingsKey)"WifiSec", "WifiSec");

    /// <summary>
    /// Second class on the "local" store; the "CloseAppDuringScan" section keeps it apart from
    /// AppSettings.
    /// </summary>
    public static IServiceCollection AddConfigForCloseAppDuringScanConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<CloseAppDuringScanConfig>((SettingsKey)"local", "CloseAppDuringScan");
}
