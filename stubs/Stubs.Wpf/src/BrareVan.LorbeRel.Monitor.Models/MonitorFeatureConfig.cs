// Stands in for the maker's monitor module's feature config (BrareVan.LorbeRel.Monitor.Models.MonitorFeatureConfig).
namespace BrareVan.LorbeRel.Monitor.Models
{
    public class MonitorFeatureConfig
    {
    }
}
