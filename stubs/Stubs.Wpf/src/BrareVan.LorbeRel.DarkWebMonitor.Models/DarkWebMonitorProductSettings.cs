// Stands in for the maker's dark web monitor module's product settings (BrareVan.LorbeRel.DarkWebMonitor.Models.DarkWebMonitorProductSettings).
namespace BrareVan.LorbeRel.DarkWebMonitor.Models
{
    public class DarkWebMonitorProductSettings
    {
    }
}
