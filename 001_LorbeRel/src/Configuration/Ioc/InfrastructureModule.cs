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
/// user's app settings, and crash reporting.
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
            .Add<LoggerCrashReporting, ICrashReporting>();
    }
}
