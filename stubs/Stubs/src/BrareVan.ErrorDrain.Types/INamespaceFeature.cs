// Stands in for the maker's crash reporting library (BrareVan.ErrorDrain.Types.INamespaceFeature).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.ErrorDrain.Types
{
    public interface INamespaceFeature
    {
        FeatureInfo GetFeature(BrareVan.Metadata.Namespaces.NamespaceInfo namespaceInfo);
    }
}
