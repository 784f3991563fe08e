using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Shared;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// The side panel's server lists: quick connect, the recent connections and the countries. Its active item is the lists'
/// header, whose refresh fetches the recent connections again; choosing a recent connects to it. Choosing a country opens
/// its popup of the country and its cities, choosing a speciality category the popup of its countries; a popup connects.
/// </summary>
public class SidePanelServersViewModel : Conductor<ServersExpanderHeaderViewModel>
{
    private readonly IRecentsManager _recentsManager;
    private readonly IServerGroups _serverGroups;
    private readonly IConnectionConfigFacade _connectionConfig;
    private readonly IEventFacade _eventFacade;
    private readonly IAppWindowManager _windowManager;

    public SidePanelServersViewModel(
        IRecentsManager recentsManager,
        IServerGroups serverGroups,
        IConnectionConfigFacade connectionConfig,
        IEventFacade eventFacade,
        IAppWindowManager windowManager)
    {
        _recentsManager = recentsManager;
        _serverGroups = serverGroups;
        _connectionConfig = connectionConfig;
        _eventFacade = eventFacade;
        _windowManager = windowManager;
        QuickConnectCommand = new RelayCommand(_ => QuickConnect().SafeIgnore());
        OpenCountryPopupCommand = new RelayCommand(item => OpenCountryPopup((ServerPopupItemViewModel)item!).SafeIgnore());
        OpenSpecialtyPopupCommand = new RelayCommand(item => OpenSpecialtyPopup((ServerPopupItemViewModel)item!).SafeIgnore());
        ConnectRecentCommand = new RelayCommand(item => ConnectRecent((SidePanelRecentViewModel)item!).SafeIgnore());
        ActiveItem = new ServersExpanderHeaderViewModel(() => LoadRecentConnections().SafeIgnore());
        eventFacade.Subscribe<RecentsUpdated>((_, _) => LoadRecentConnections());
    }

    public BindableCollection<SidePanelRecentViewModel> ServersList { get; } = new();

    public BindableCollection<ServerPopupItemViewModel> CountriesList { get; } = new();

    public BindableCollection<ServerPopupItemViewModel> ServerAllowedCountiesList => CountriesList;

    public BindableCollection<ServerPopupItemViewModel> SpecialtyList { get; } = new();

    public bool CountriesListAvailable => CountriesList.Count > 0;

    public bool RecentConnectionsListVisible => ServersList.Count > 0;

    public bool AddQuickConnect => true;

    public bool AddRecentConnection => ServersList.Count > 0;

    public bool TryLoadRecentConnection => true;

    /// <summary>The latest recent connection, shown on the quick connect button.</summary>
    public string? DisplayServerName => ServersList.FirstOrDefault()?.Name;

    public double MaxHeightModifier => double.PositiveInfinity;

    public ICommand QuickConnectCommand { get; }

    public ICommand OpenCountryPopupCommand { get; }

    public ICommand OpenSpecialtyPopupCommand { get; }

    public ICommand ConnectRecentCommand { get; }

    /// <summary>Connects to the best server for the set protocol; run by QuickConnectCommand only (public, the binder would bind it to the
    /// view's QuickConnect button too, whose command runs it already: two connects a click).</summary>
    private async Task QuickConnect()
    {
        var parameters = new UiConnectParameters
        {
            ConnectionType = ConnectionType.QuickConnect,
            Query = new VpnServerQueryBuilder().OfVpnProtocol(await _connectionConfig.GetVpnProtocol()).Build()
        };
        _eventFacade.PublishAndForget(new LegacyConnectionRequested(parameters));
    }

    /// <summary>Connects to what the recent connection connected to.</summary>
    public Task ConnectRecent(SidePanelRecentViewModel recent) =>
        _eventFacade.PublishAsync(new LegacyConnectionRequested(recent.Recent.UiConnectParameters));

    /// <summary>Shows the popup of the country and its cities; it completes when the popup closes.</summary>
    public async Task OpenCountryPopup(ServerPopupItemViewModel country)
    {
        var cities = (await _serverGroups.Groups()).OfType<City>().Where(city => city.CountryId == country.Group.Id);
        await _windowManager.ShowAsync(new CountryServerPopupViewModel(_eventFacade, country.Name, cities.Prepend(country.Group)), false);
    }

    /// <summary>Shows the popup of the category's countries; it completes when the popup closes.</summary>
    public async Task OpenSpecialtyPopup(ServerPopupItemViewModel category)
    {
        var countries = (await _serverGroups.Groups()).OfType<CategoryCountry>().Where(country => country.CategoryId == category.Group.Id);
        await _windowManager.ShowAsync(new SpecialtyServerPopupViewModel(_eventFacade, category.Name, countries), false);
    }

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        await base.OnActivateAsync(cancellationToken);
        await LoadRecentConnections();
        var groups = (await _serverGroups.Groups()).ToList();
        CountriesList.Clear();
        CountriesList.AddRange(groups.OfType<Country>().Select(country => new ServerPopupItemViewModel(country)));
        SpecialtyList.Clear();
        SpecialtyList.AddRange(groups.Where(group => group.GetType() == typeof(ServerGroup)).Select(category => new ServerPopupItemViewModel(category)));
        NotifyOfPropertyChange(nameof(CountriesListAvailable));
    }

    private async Task LoadRecentConnections()
    {
        ServersList.Clear();
        ServersList.AddRange((await _recentsManager.GetRecents()).Select(recent => new SidePanelRecentViewModel(recent)));
        NotifyOfPropertyChange(nameof(RecentConnectionsListVisible));
        NotifyOfPropertyChange(nameof(AddRecentConnection));
        NotifyOfPropertyChange(nameof(DisplayServerName));
    }
}
