/*
 * Builds the user-agent string anew on each read from the entry assembly and OS versions.
 */
using System;

namespace LorbeRel.Service.Application
{
    internal static class Constants
    {
        public static string UserAgent =>
            $"MelranexService windows (main/{LorbeRel.Core.Assembly.SandboxAssembliesCache.EntryAssemblyVersion()}) windows/{Environment.OSVersion}";
    }
}
