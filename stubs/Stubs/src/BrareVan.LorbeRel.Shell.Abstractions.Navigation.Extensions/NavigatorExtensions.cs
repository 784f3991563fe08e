// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Navigation.Extensions).
using System.Threading.Tasks;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri;

namespace BrareVan.LorbeRel.Shell.Abstractions.Navigation.Extensions
{
    public static class NavigatorExtensions
    {
        public static Task NavigateToSettingsTab(this INavigator navigator, NavigationUri uri) => navigator.NavigateTo("settings", uri);
    }
}
