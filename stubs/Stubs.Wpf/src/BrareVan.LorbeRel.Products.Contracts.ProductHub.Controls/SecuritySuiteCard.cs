// Stands in for the maker's product hub module (BrareVan.LorbeRel.Products.Contracts): the base of a product card (plain user control).
using System.Windows.Controls;

namespace BrareVan.LorbeRel.Products.Contracts.ProductHub.Controls
{
    public class SecuritySuiteCard : UserControl
    {
    }
}
