using Autofac;
using BrareVan.Liberation.Configuration;
using LorbeRel.Application.Core.Services.UserSession;
using LorbeRel.Core.Interfaces.Files;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Infrastructure.CrashReporting;
using LorbeRel.Infrastructure.Settings;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Ioc;

/// <summary>
/// Registers the app's infrastructure: files, the entry assembly's facts, the user session sync and the
/// user's app settings, crash reporting, the default browser's name, meshnet's availability and deep links' origin check.
/// </summary>
public class InfrastructureModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<FileIO, IFileIO>()
            .Add<SandboxAssembliesCacheProvider, ISandboxAssembliesCacheProvider>()
            .Add<UserDataSynchronizer>(null, true, true)
            .Add<AppSettingsManager, IAppSettingsManager>()
            .Add<LoggerCrashReporting, ICrashReporting>()
            .Add<Infrastructure.Browser.BrowserInfoProvider, Infrastructure.Browser.IBrowserInfoProvider>()
            .Add<Infrastructure.Meshnet.MeshnetAvailabilityChecker, Core.Interfaces.Meshnet.IMeshnetAvailabilityChecker>()
            .Add<Infrastructure.Meshnet.DeepLinkOriginValidator, Infrastructure.Meshnet.IDeepLinkOriginValidator>();
    }
}
