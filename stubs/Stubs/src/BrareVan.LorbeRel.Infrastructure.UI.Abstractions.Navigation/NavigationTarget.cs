// Stands in for the maker's UI library (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation): a registered place name.
namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation
{
    public class NavigationTarget
    {
        public NavigationTarget(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
