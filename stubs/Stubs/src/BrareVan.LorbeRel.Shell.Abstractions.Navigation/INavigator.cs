// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Navigation.INavigator).
using System;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri;

namespace BrareVan.LorbeRel.Shell.Abstractions.Navigation
{
    public interface INavigator
    {
        /// <summary>
        /// Raised with the zone navigated to.
        /// </summary>
        event EventHandler<string> Navigated;

        NavigationUri Current { get; }

        Task NavigateTo(string zone, NavigationUri uri);
    }
}
