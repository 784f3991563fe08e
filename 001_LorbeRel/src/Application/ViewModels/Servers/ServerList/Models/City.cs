namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models;

/// <summary>
/// A city of the server list.
/// </summary>
public record City(int Id, string DisplayName);
