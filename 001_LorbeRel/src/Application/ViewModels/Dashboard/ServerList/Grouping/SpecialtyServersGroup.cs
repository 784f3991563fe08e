namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Grouping;

/// <summary>
/// The specialty servers tab of the dashboard's server list.
/// </summary>
public class SpecialtyServersGroup
{
}
