namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Models;

/// <summary>
/// A specialty server group row of the dashboard's filtered server list.
/// </summary>
public class SpecialtyGroup
{
}
