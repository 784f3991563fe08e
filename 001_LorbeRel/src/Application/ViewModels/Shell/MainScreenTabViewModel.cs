using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.Shell;

/// <summary>
/// The main screen's tabs, one active at a time: the view models of the main zone's registrations that are tabs, in
/// registration order, each headed by its registration's key; the first available one opens. A navigation shows the tab registered for its address: the
/// shell's navigator names the tab's key (the zone), the navigation service a place whose first segment is the tab's
/// navigation URI. Notification previews hold back while the tray's notification list is shown.
/// </summary>
public class MainScreenTabViewModel : Conductor<IMainScreenTab>.Collection.OneActive
{
    private readonly List<(MainZoneItem Item, IMainScreenTab Tab)> _tabs;
    private bool _notificationListTrayShown;

    public MainScreenTabViewModel(IEnumerable<MainZoneItem> mainZoneItems, IServiceProvider serviceProvider, INavigator navigator, INavigationService navigationService)
    {
        _tabs = mainZoneItems
            .Where(item => item.ViewModelType != null)
            .Select(item => (Item: item, Tab: serviceProvider.GetService(item.ViewModelType) as IMainScreenTab))
            .Where(pair => pair.Tab != null)
            .ToList();
        _tabs.ForEach(pair => pair.Tab.DisplayName = pair.Item.Key);
        Items.AddRange(_tabs.Select(pair => pair.Tab));
        navigator.Navigated += (_, zone) => ShowTab(item => item.Key == zone);
        navigationService.Navigated += (_, uri) => ShowTab(item => string.Equals(item.NavigationUri, uri.Path.Split('/')[0], StringComparison.OrdinalIgnoreCase));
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

    private async void ShowTab(Func<MainZoneItem, bool> registeredFor)
    {
        if (_tabs.FirstOrDefault(pair => registeredFor(pair.Item)).Tab is { } tab)
        {
            await ActivateItemAsync(tab);
        }
    }
}
