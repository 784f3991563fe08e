// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions): the layout manager the
// shell registers, one zone each for the app's life.
namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions
{
    public class LayoutManager : ILayoutManager
    {
        private readonly LayoutZone _securitySuiteZone = new LayoutZone();

        public LayoutZone GetSecuritySuiteZone() => _securitySuiteZone;
    }
}
