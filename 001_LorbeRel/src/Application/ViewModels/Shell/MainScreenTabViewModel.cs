using BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.Shell;

/// <summary>
/// The main screen's tabs, one active at a time: the view models of the main zone's registrations that are tabs, in
/// registration order; the first available one opens. Notification previews hold back while the tray's notification
/// list is shown.
/// </summary>
public class MainScreenTabViewModel : Conductor<IMainScreenTab>.Collection.OneActive
{
    private bool _notificationListTrayShown;

    public MainScreenTabViewModel(IEnumerable<MainZoneItem> mainZoneItems, IServiceProvider serviceProvider)
    {
        Items.AddRange(mainZoneItems
            .Where(item => item.ViewModelType != null)
            .Select(item => serviceProvider.GetService(item.ViewModelType))
            .OfType<IMainScreenTab>());
    }

    public bool NotificationListTrayShown
    {
        get => _notificationListTrayShown;
        set => Set(ref _notificationListTrayShown, value);
    }

    protected override async Task OnInitializeAsync(CancellationToken cancellationToken)
    {
        await base.OnInitializeAsync(cancellationToken);
        if (Items.FirstOrDefault(tab => tab.Available) is { } first)
        {
            await ActivateItemAsync(first, cancellationToken);
        }
    }
}
