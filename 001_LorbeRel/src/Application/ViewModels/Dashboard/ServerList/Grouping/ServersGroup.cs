namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Grouping;

/// <summary>
/// The servers tab of the dashboard's server list.
/// </summary>
public class ServersGroup
{
}
