// Stands in for the maker's UI library (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation.NavigationSource).
namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation
{
    public enum NavigationSource
    {
        User,
        ApplicationLink
    }
}
