using System.Collections.Generic;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// The side panel popup of countries (and their cities).
/// </summary>
public class CountryServerPopupViewModel : ServerPopupViewModel
{
    public CountryServerPopupViewModel(IEventFacade eventFacade, string listName, IEnumerable<ServerGroup> groups)
        : base(eventFacade, listName, groups)
    {
    }

    public BindableCollection<ServerPopupItemViewModel> CountriesList => PopupItems;
}
