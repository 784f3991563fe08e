// Stands in for the maker's products module's dedicated server settings (BrareVan.LorbeRel.Products.Models.DedicatedServerSettings).
namespace BrareVan.LorbeRel.Products.Models
{
    public class DedicatedServerSettings
    {
    }
}
