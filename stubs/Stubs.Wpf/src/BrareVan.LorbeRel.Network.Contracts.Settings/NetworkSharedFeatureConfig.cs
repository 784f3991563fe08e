// Stands in for the maker's network module's shared feature config (BrareVan.LorbeRel.Network.Contracts.Settings.NetworkSharedFeatureConfig).
namespace BrareVan.LorbeRel.Network.Contracts.Settings
{
    public class NetworkSharedFeatureConfig
    {
    }
}
