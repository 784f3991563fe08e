/*
 * Handles a deep link by running the MelranexPassSetup.exe installer from the Extras folder beside
 * the executable reported by the assemblies cache provider, then checking its exit code. The
 * feature flag is read from the current options value on every call, so a configuration change
 * applies to the next link. Failures, whether a bad exit code or an exception, are logged instead
 * of thrown, and a completed task is returned either way.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using BrareVan.Infrastructure.Logging;
using BrareVan.Liberation.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers;

// The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;

public class StartMelranexPassInstallerActionHandler : IDeepLinkHandler
{
    private readonly IOptionsMonitor<LorbeRelFeatureConfig> _config;
    private readonly ISandboxAssembliesCacheProvider _assembliesCacheProvider;
    private readonly ILogger<StartMelranexPassInstallerActionHandler> _logger;
    private readonly IMelranexProcessLauncher _melranexProcessLauncher;

    public StartMelranexPassInstallerActionHandler(
        IOptionsMonitor<LorbeRelFeatureConfig> config,
        ISandboxAssembliesCacheProvider assembliesCacheProvider,
        IMelranexProcessLauncher melranexProcessLauncher,
        ILogger<StartMelranexPassInstallerActionHandler> logger)
    {
        _config = config;
        _assembliesCacheProvider = assembliesCacheProvider;
        _logger = logger;
        _melranexProcessLauncher = melranexProcessLauncher;
    }

    public Task Process(DeepLink deepLinkAction, CancellationToken ct)
    {
        try
        {
            if (!_config.CurrentValue.MelranexPassInstallEnabled)
            {
                return Task.CompletedTask;
            }

            // For an ExecutablePath of C:\App\LorbeRel.exe this gives
            // C:\App\Extras\MelranexPassSetup.exe. The ! only silences the nullability warning: if
            // GetDirectoryName returns null, for example for a root path, Path.Combine throws
            // ArgumentNullException, which the catch below logs.
            var nordpassInstallerPath = Path.Combine(
                Path.GetDirectoryName(_assembliesCacheProvider.ExecutablePath)!,
                "Extras",
                "MelranexPassSetup.exe");

            // The call is synchronous, so Process does not return until the launcher does, even
            // though it returns a Task.
            int? exitCode = _melranexProcessLauncher.LaunchWithValidationAndWait(nordpassInstallerPath, "type=vpn_app");
            // A null exit code also counts as failure, because null != 0 is true for a nullable
            // int, and the logged message then shows an empty exit code.
            if (exitCode != 0)
            {
                _logger.LogErrorReport(
                        new Exception($"Failed to start MelranexPass installer. Process exit code {exitCode}"),
                        "Failed to start MelranexPass installer");
            }
        }
        catch (Exception e)
        {
            _logger.LogErrorReport(e, "Failed to start MelranexPass installer");
        }

        return Task.CompletedTask;
    }
}
