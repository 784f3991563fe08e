// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration): a page a
// settings item opens, with its titles as translation keys.
using System;

namespace BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration
{
    public class SettingsInnerViewRegistration
    {
        public SettingsInnerViewRegistration(string key, Type viewType, Type viewModelType)
        {
            Key = key;
            ViewType = viewType;
            ViewModelType = viewModelType;
        }

        public string Key { get; }
        public Type ViewType { get; }
        public Type ViewModelType { get; }
        public Enum Title { get; set; }
        public Enum Subtitle { get; set; }
    }
}
