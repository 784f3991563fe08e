namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models;

/// <summary>
/// A country of the server list.
/// </summary>
public record Country(int Id, string DisplayName);
