// Stands in for the maker's metadata library (BrareVan.Metadata.Namespaces.NamespaceInfo).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.Metadata.Namespaces
{
    public class NamespaceInfo
    {
        public NamespaceInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
