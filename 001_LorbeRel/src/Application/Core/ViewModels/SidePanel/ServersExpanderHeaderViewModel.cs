using System;
using System.Windows.Input;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// The header of the side panel's server lists: its refresh button fetches the recent connections again.
/// </summary>
public class ServersExpanderHeaderViewModel : Screen
{
    public ServersExpanderHeaderViewModel(Action fetchRecentConnections)
    {
        FetchRecentConnectionsCommand = new RelayCommand(_ => fetchRecentConnections());
    }

    public ICommand FetchRecentConnectionsCommand { get; }

    /// <summary>The icon of the list, if it has one.</summary>
    public string? Image { get; set; }

    /// <summary>The list's statistics, if any are shown.</summary>
    public object? Statistics { get; set; }
}
