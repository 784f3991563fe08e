namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Models;

/// <summary>
/// A country row of the dashboard's filtered server list.
/// </summary>
public class Country
{
}
