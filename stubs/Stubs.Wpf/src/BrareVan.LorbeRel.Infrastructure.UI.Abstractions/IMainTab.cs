// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions): a main window tab; IsButton marks one that acts as a button, not a page.
namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions
{
    public interface IMainTab
    {
        bool IsButton { get; }
    }
}
