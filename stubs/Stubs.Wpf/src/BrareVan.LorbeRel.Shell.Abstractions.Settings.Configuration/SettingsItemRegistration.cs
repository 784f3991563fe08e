// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration): a settings
// item as registered: its key, view, view model and the inner pages it opens.
using System;
using System.Collections.Generic;

namespace BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration
{
    public class SettingsItemRegistration
    {
        public SettingsItemRegistration(string key, Type viewType)
        {
            Key = key;
            ViewType = viewType;
        }

        public string Key { get; }
        public Type ViewType { get; }
        public Type ViewModelType { get; private set; }
        public List<SettingsInnerViewRegistration> InnerViews { get; } = new List<SettingsInnerViewRegistration>();

        public SettingsItemRegistration WithViewModel<TViewModel>()
        {
            ViewModelType = typeof(TViewModel);
            return this;
        }

        public SettingsItemRegistration AddInnerView<TView, TViewModel>(string key, Action<SettingsInnerViewRegistration> configure)
        {
            var inner = new SettingsInnerViewRegistration(key, typeof(TView), typeof(TViewModel));
            configure?.Invoke(inner);
            InnerViews.Add(inner);
            return this;
        }
    }
}
