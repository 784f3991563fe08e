namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Grouping;

/// <summary>
/// The meshnet devices tab of the dashboard's server list.
/// </summary>
public class MeshnetDeviceGroup
{
}
