using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using BrareVan.UI.Localization.Extensions;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// A settings page: the items of one settings group, each shown by its own view model, headed by the group's registered
/// title (its key when it registers none).
/// </summary>
public class SettingsViewModel : Conductor<object>.Collection.AllActive
{
    public SettingsViewModel(SettingsGroupRegistration group, IServiceProvider serviceProvider)
    {
        Key = group.Key;
        DisplayName = (group.MenuTitle ?? group.Title)?.GetEnumValue() ?? group.Key;
        Items.AddRange(group.Items
            .Where(item => item.ViewModelType != null)
            .Select(item => serviceProvider.GetService(item.ViewModelType)!));
    }

    /// <summary>The group's key, by which a request names the section.</summary>
    public string Key { get; }
}
