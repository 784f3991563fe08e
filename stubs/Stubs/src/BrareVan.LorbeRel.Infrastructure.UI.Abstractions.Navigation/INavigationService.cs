// Stands in for the maker's UI library (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation.INavigationService).
using System;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation
{
    public interface INavigationService
    {
        event EventHandler<NavigationUri> Navigated;

        NavigationUri Current { get; }

        bool CanNavigate(NavigationUri uri);

        Task NavigateTo(NavigationUri uri, NavigationSource source = NavigationSource.User);
    }
}
