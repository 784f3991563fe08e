namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Grouping;

/// <summary>
/// The cities tab of the dashboard's server list.
/// </summary>
public class CityGroup
{
}
