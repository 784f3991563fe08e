using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The settings tab: its items are the settings pages, one shown at a time.
/// </summary>
public class SettingsTabViewModel : Conductor<IScreen>.Collection.OneActive
{
}
