namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Models;

/// <summary>
/// A server row of the dashboard's filtered server list.
/// </summary>
public class Server
{
}
