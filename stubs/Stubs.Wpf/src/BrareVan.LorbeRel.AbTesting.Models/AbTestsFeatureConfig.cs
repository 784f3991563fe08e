// Stands in for the maker's A/B testing module's feature config (BrareVan.LorbeRel.AbTesting.Models.AbTestsFeatureConfig).
namespace BrareVan.LorbeRel.AbTesting.Models
{
    public class AbTestsFeatureConfig
    {
    }
}
