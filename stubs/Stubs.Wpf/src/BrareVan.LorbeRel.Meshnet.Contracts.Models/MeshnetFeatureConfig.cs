// Stands in for the maker's meshnet module's feature config (BrareVan.LorbeRel.Meshnet.Contracts.Models.MeshnetFeatureConfig).
namespace BrareVan.LorbeRel.Meshnet.Contracts.Models
{
    public class MeshnetFeatureConfig
    {
    }
}
