// Stands in for the maker's UI library (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation): keeps the
// registered navigation targets and the current place and tells who listens (the main screen shows the place's tab).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation
{
    public class NavigationService : INavigationService
    {
        private readonly HashSet<string> _targets;

        public NavigationService(IEnumerable<NavigationTarget> targets)
        {
            _targets = new HashSet<string>(targets.Select(t => t.Path), StringComparer.OrdinalIgnoreCase);
        }

        public event EventHandler<NavigationUri> Navigated;

        public NavigationUri Current { get; private set; }

        /// <summary>
        /// A place can be navigated to when its first segment is a registered target.
        /// </summary>
        public bool CanNavigate(NavigationUri uri) => uri != null && _targets.Contains(uri.Path.Split('/')[0]);

        public Task NavigateTo(NavigationUri uri, NavigationSource source = NavigationSource.User)
        {
            Current = uri;
            Navigated?.Invoke(this, uri);
            return Task.CompletedTask;
        }
    }
}
