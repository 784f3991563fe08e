using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The settings tab: one page per registered settings group, one shown at a time.
/// </summary>
public class SettingsTabViewModel : Conductor<object>.Collection.OneActive
{
    public SettingsTabViewModel(IEnumerable<SettingsGroupRegistration> groups, IServiceProvider serviceProvider)
    {
        Items.AddRange(groups.Select(group => new SettingsViewModel(group, serviceProvider)));
    }
}
