namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Models;

/// <summary>
/// A city row of the dashboard's filtered server list.
/// </summary>
public class City
{
}
