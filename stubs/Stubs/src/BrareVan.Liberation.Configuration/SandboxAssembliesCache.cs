// Stands in for the maker's BrareVan.Liberation.Configuration (SandboxAssembliesCache): facts about the running entry assembly.
using System;
using System.IO;
using System.Reflection;

namespace BrareVan.Liberation.Configuration
{
    public static class SandboxAssembliesCache
    {
        private static Assembly Entry => Assembly.GetEntryAssembly() ?? typeof(SandboxAssembliesCache).Assembly;

        public static string ExecutablePath => Entry.Location;

        public static string EntryAssemblyDirectory() => Path.GetDirectoryName(Entry.Location) ?? AppDomain.CurrentDomain.BaseDirectory;

        public static string EntryAssemblyVersion() => Entry.GetName().Version?.ToString() ?? "0.0.0.0";
    }
}
