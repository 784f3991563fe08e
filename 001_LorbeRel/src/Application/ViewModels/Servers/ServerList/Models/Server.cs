namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models;

/// <summary>
/// A server of the server list.
/// </summary>
public record Server(int Id, string DisplayName);
