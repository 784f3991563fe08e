// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.ILayoutManager): the zones
// of the main window that features add their views to.
namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions
{
    public interface ILayoutManager
    {
        LayoutZone GetSecuritySuiteZone();
    }
}
