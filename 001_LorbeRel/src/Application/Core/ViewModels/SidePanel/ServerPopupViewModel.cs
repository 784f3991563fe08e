/*
 * Turns each group into an item once, at construction, so later changes to the source groups do
 * not reach the popup. ConnectCommand takes the clicked item as its parameter and falls back to
 * SelectedPopupItem. Connect maps the group's type to a connection type, builds the group's query,
 * publishes a connection request without awaiting it, and then closes the popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;
using LorbeRel.Core.Helpers;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// A side panel popup listing server groups; choosing one connects to its best server and closes the popup.
/// </summary>
public abstract class ServerPopupViewModel : Screen
{
    private readonly IEventFacade _eventFacade;

    protected ServerPopupViewModel(IEventFacade eventFacade, string listName, IEnumerable<ServerGroup> groups)
    {
        _eventFacade = eventFacade;
        ListName = listName;
        PopupItems = new BindableCollection<ServerPopupItemViewModel>(groups.Select(group => new ServerPopupItemViewModel(group)));
        // A parameter that is not a popup item, such as null from a button without a
        // CommandParameter, falls back to the current selection. If there is neither, Connect does
        // nothing.
        ConnectCommand = new RelayCommand(item => Connect(item as ServerPopupItemViewModel ?? SelectedPopupItem));
    }

    public string ListName { get; }

    public BindableCollection<ServerPopupItemViewModel> PopupItems { get; }

    public ServerPopupItemViewModel? SelectedPopupItem { get; set; }

    public bool TryLoadIcons => true;

    public ICommand ConnectCommand { get; }

    public Task TryClose() => TryCloseAsync();

    private void Connect(ServerPopupItemViewModel? item)
    {
        if (item == null)
        {
            return;
        }

        var parameters = new UiConnectParameters
        {
            ConnectionType = item.Group switch
            {
                Country => ConnectionType.Country,
                City => ConnectionType.City,
                CategoryCountry => ConnectionType.CountryVirtualLocation,
                CategoryCity => ConnectionType.CityVirtualLocation,
                _ => ConnectionType.RecommendedServers
            },
            Query = item.Group.Query()
        };
        _eventFacade.PublishAndForget(new LegacyConnectionRequested(parameters));
        // The close task is not awaited, so the connection request is already published when the
        // popup starts closing.
        TryClose();
    }
}
