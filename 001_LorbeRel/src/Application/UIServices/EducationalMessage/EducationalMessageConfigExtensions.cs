using Microsoft.Extensions.DependencyInjection;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Extensions;

namespace LorbeRel.Application.UIServices.EducationalMessage;

/// <summary>
/// Binds each settings class to its section of the user settings store that keeps it.
/// </summary>
public static class EducationalMessageConfigExtensions
{
    public static IServiceCollection AddConfigForEducationalMessageConfig(this IServiceCollection services) =>
        services.AddUserSettingsOptions<EducationalMessageConfig>((SettingsKey)"local", "EducationalMessage");
}
