/*
 * Lists dedicated IP groups in a side panel popup, reusing the base popup's items and connect
 * behavior. DipConnectCommand only exposes ConnectCommand under another name for the view.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// The side panel popup of dedicated IP groups.
/// </summary>
public class DedicatedIpServerPopupViewModel : ServerPopupViewModel
{
    public DedicatedIpServerPopupViewModel(IEventFacade eventFacade, string listName, IEnumerable<ServerGroup> groups)
        : base(eventFacade, listName, groups)
    {
    }

    public ICommand DipConnectCommand => ConnectCommand;
}
