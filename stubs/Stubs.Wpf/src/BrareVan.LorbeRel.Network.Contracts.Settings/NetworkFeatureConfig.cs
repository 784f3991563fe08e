// Stands in for the maker's network module's feature config (BrareVan.LorbeRel.Network.Contracts.Settings.NetworkFeatureConfig).
namespace BrareVan.LorbeRel.Network.Contracts.Settings
{
    public class NetworkFeatureConfig
    {
    }
}
