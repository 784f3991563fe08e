// Stands in for the maker's metadata library (BrareVan.Metadata.Namespaces.NamespaceGroup): which group
// ("feature-...", "infrastructure-...", "platform-...") a namespace belongs to. The maker's table is not
// here, so groups are only those registered.
using System;
using System.Collections.Concurrent;

namespace BrareVan.Metadata.Namespaces
{
    public static class NamespaceGroup
    {
        private static readonly ConcurrentDictionary<string, string> _groups = new ConcurrentDictionary<string, string>(StringComparer.Ordinal);

        public static void Register(string namespaceName, string group) => _groups[namespaceName] = group;

        public static bool TryGetValue(string namespaceName, out string group) => _groups.TryGetValue(namespaceName, out group);
    }
}
