// Stands in for the maker's crash reporting library (BrareVan.ErrorDrain.Types.FeatureInfo): the feature a namespace belongs to.
using BrareVan.Metadata.Namespaces;

namespace BrareVan.ErrorDrain.Types
{
    public sealed class FeatureInfo
    {
        public FeatureInfo(string group, FeatureScope scope, NamespaceInfo namespaceInfo)
        {
            Group = group;
            Scope = scope;
            Namespace = namespaceInfo;
        }

        public static FeatureInfo Empty { get; } = new FeatureInfo(null, FeatureScope.Undefined, null);

        public string Group { get; }

        public FeatureScope Scope { get; }

        public NamespaceInfo Namespace { get; }
    }
}
