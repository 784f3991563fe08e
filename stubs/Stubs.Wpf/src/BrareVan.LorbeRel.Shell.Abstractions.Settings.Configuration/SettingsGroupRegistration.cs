// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration): a settings
// group as registered (key, icon, titles as translation keys) with the items registered after it.
using System;
using System.Collections.Generic;

namespace BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration
{
    public class SettingsGroupRegistration
    {
        public SettingsGroupRegistration(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public Enum Icon { get; private set; }
        public string AutomationId { get; private set; }
        public string UserJourneyEvent { get; private set; }
        public GroupAnalytics Analytics { get; private set; }
        public Enum MenuTitle { get; private set; }
        public Enum ExtendedTitle { get; private set; }
        public Enum Title { get; private set; }
        public Enum SubTitle { get; private set; }
        public List<SettingsItemRegistration> Items { get; } = new List<SettingsItemRegistration>();

        public SettingsGroupRegistration WithIcon(Enum icon) { Icon = icon; return this; }
        public SettingsGroupRegistration WithAutomationId(string automationId) { AutomationId = automationId; return this; }
        public SettingsGroupRegistration WithUserJourneyEvent(string name) { UserJourneyEvent = name; return this; }
        public SettingsGroupRegistration WithAnalytics(GroupAnalytics analytics) { Analytics = analytics; return this; }
        public SettingsGroupRegistration WithMenuTitle(Enum title) { MenuTitle = title; return this; }
        public SettingsGroupRegistration WithExtendedTitle(Enum title) { ExtendedTitle = title; return this; }
        public SettingsGroupRegistration WithTitle(Enum title) { Title = title; return this; }
        public SettingsGroupRegistration WithSubTitle(Enum subTitle) { SubTitle = subTitle; return this; }
    }
}
