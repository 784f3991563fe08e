/*
 * QA variants of the logging setup. ConfigureQa uses Debug where the standard configurator uses
 * Information, and ConfigureFilesQa adds one log file per named source.
 */
using Microsoft.Extensions.Logging;
using BrareVan.Infrastructure.Logging;
using BrareVan.Infrastructure.Logging.File;

namespace LorbeRel.Logging.Extensions;

internal static class SerilogLogsConfiguratorQa
{
    public static LoggingConfigurationBuilder ConfigureQa(this LoggingConfigurationBuilder configuration)
    {
        return configuration.UseLogLevel(LogLevel.Debug);
    }

    public static FilesConfiguration ConfigureFilesQa(this FilesConfiguration configuration)
    {
        // Adds seven file targets, each routing one named log source into its own file name and
        // marked with AsFinal. Only the theming target sets a level of its own, Information.
        return configuration
            .ToFile(f => f.WithFileName("app-featureconfig")
                .FromSource("FeatureConfig")
                .AsFinal())
            .ToFile(f => f.WithFileName("app-mqtt")
                .FromSource("MQTT")
                .AsFinal())
            .ToFile(f => f.WithFileName("app-grpc")
                .FromSource("GRPC")
                .AsFinal())
            .ToFile(f => f.WithFileName("app-ThreatProtection")
                .FromSource("ThreatProtection")
                .AsFinal())
            .ToFile(f => f.WithFileName("app-theming")
                .FromSource("ThemingLogger")
                .WithLevel(LogLevel.Information)
                .AsFinal())
            .ToFile(f => f.WithFileName("app-userJourney")
                .FromSource("UserJourneyLogger")
                .AsFinal())
            .ToFile(f => f.WithFileName("app-dnsfailures")
                .FromSource("DnsFailures")
                .AsFinal());
    }
}
