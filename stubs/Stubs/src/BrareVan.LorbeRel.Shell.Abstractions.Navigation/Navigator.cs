// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Navigation): keeps the zone and place last navigated to and tells
// who listens (the main screen shows the zone's tab).
using System;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri;

namespace BrareVan.LorbeRel.Shell.Abstractions.Navigation
{
    public class Navigator : INavigator
    {
        public event EventHandler<string> Navigated;

        public string Zone { get; private set; }

        public NavigationUri Current { get; private set; }

        public Task NavigateTo(string zone, NavigationUri uri)
        {
            Zone = zone;
            Current = uri;
            Navigated?.Invoke(this, zone);
            return Task.CompletedTask;
        }
    }
}
