using System.Collections.Generic;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// The side panel popup of speciality server groups (P2P, Double VPN, Onion...).
/// </summary>
public class SpecialtyServerPopupViewModel : ServerPopupViewModel
{
    public SpecialtyServerPopupViewModel(IEventFacade eventFacade, string listName, IEnumerable<ServerGroup> groups)
        : base(eventFacade, listName, groups)
    {
    }

    public BindableCollection<ServerPopupItemViewModel> PopupGroups => PopupItems;
}
