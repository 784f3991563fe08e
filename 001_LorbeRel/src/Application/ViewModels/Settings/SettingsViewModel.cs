using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// A settings page: the items of one settings group, each shown by its own view model.
/// </summary>
public class SettingsViewModel : Conductor<object>.Collection.AllActive
{
    public SettingsViewModel(SettingsGroupRegistration group, IServiceProvider serviceProvider)
    {
        DisplayName = group.Key;
        Items.AddRange(group.Items
            .Where(item => item.ViewModelType != null)
            .Select(item => serviceProvider.GetService(item.ViewModelType)!));
    }
}
