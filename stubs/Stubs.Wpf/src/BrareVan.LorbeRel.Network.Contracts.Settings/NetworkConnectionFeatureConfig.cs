// Stands in for the maker's network module's connection feature config (BrareVan.LorbeRel.Network.Contracts.Settings.NetworkConnectionFeatureConfig).
namespace BrareVan.LorbeRel.Network.Contracts.Settings
{
    public class NetworkConnectionFeatureConfig
    {
    }
}
