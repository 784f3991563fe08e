// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Main): a tab of the main window's zone,
// its view, its view model and the names the shell knows it by.
using System;

namespace BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration
{
    public sealed class MainZoneItem
    {
        public MainZoneItem(string key, Type viewType)
        {
            Key = key;
            ViewType = viewType;
        }

        public string Key { get; }

        public Type ViewType { get; }

        public Type ViewModelType { get; private set; }

        public string NavigationUri { get; private set; }

        public string AutomationId { get; private set; }

        public string UserJourneyEvent { get; private set; }

        public MainZoneItem WithViewModel<TViewModel>()
        {
            ViewModelType = typeof(TViewModel);
            return this;
        }

        public MainZoneItem WithNavigationUri(string uri)
        {
            NavigationUri = uri;
            return this;
        }

        public MainZoneItem WithAutomationId(string automationId)
        {
            AutomationId = automationId;
            return this;
        }

        public MainZoneItem WithUserJourneyEvent(string eventName)
        {
            UserJourneyEvent = eventName;
            return this;
        }
    }
}
