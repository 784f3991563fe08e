/*
 * Maps a namespace to a feature record. The namespace name is looked up in NamespaceGroup, and the
 * group string found there is sorted by its prefix into a scope.
 */
using BrareVan.ErrorDrain.Types;
using BrareVan.Metadata.Namespaces;

namespace LorbeRel;
public sealed class NamespaceLookup : INamespaceFeature
{
    public FeatureInfo GetFeature(NamespaceInfo namespaceInfo)
    {
        if (NamespaceGroup.TryGetValue(namespaceInfo.Name, out string? value))
        {
            FeatureScope scope = ToFeatureScope(value);
            return new FeatureInfo(value, scope, namespaceInfo);
        }

        // Names missing from NamespaceGroup yield FeatureInfo.Empty.
        return FeatureInfo.Empty;
    }

    public static FeatureScope ToFeatureScope(string? group)
    {
        // Prefixes are checked in order and are case-sensitive, so "platform-core" gives Platform,
        // while null or "Feature-x" gives Undefined.
        return group switch
        {
            { } when group?.StartsWith("feature-") == true => FeatureScope.Feature,
            { } when group?.StartsWith("infrastructure-") == true => FeatureScope.Infrastructure,
            { } when group?.StartsWith("platform-") == true => FeatureScope.Platform,
            _ => FeatureScope.Undefined,
        };
    }
}
