namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Grouping;

/// <summary>
/// The countries tab of the dashboard's server list.
/// </summary>
public class CountryGroup
{
}
