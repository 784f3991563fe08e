// Stands in for the maker's products module's settings (BrareVan.LorbeRel.Products.Models.ProductSettings).
namespace BrareVan.LorbeRel.Products.Models
{
    public class ProductSettings
    {
    }
}
