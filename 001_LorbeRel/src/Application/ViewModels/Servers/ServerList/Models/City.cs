namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models;

/// <summary>
/// A city in the server list.
/// </summary>
public class City
{
    public string DisplayName { get; set; }
}
