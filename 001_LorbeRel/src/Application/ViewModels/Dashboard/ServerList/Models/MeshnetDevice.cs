namespace LorbeRel.Application.ViewModels.Dashboard.ServerList.Models;

/// <summary>
/// A meshnet device row of the dashboard's filtered server list.
/// </summary>
public class MeshnetDevice
{
}
