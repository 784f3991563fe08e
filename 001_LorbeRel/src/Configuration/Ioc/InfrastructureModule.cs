using Autofac;
using BrareVan.Liberation.Configuration;
using LorbeRel.Application.Core.Services.UserSession;
using LorbeRel.Core.Interfaces.Files;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Ioc;

/// <summary>
/// Registers the app's infrastructure: files, the entry assembly's facts and the user session sync.
/// </summary>
public class InfrastructureModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<FileIO, IFileIO>()
            .Add<SandboxAssembliesCacheProvider, ISandboxAssembliesCacheProvider>()
            .Add<UserDataSynchronizer>(null, true, true);
    }
}
