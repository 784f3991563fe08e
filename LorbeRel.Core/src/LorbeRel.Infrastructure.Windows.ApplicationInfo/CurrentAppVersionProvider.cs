/*
 * Reports the running program's version, taken from SandboxAssembliesCache for the entry assembly.
 */
using LorbeRel.Core.Assembly;
using LorbeRel.Core.Interfaces.Updates;

namespace LorbeRel.Infrastructure.Windows.ApplicationInfo
{
    public class CurrentAppVersionProvider : ICurrentAppVersionProvider
    {
        public string AppVersion => SandboxAssembliesCache.EntryAssemblyVersion();
    }
}
