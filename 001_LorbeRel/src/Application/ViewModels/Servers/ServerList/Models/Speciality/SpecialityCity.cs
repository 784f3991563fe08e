using LorbeRel.Application.ViewModels.Servers.ServerList.Models;

namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models.Speciality;

/// <summary>
/// A city of a speciality server group (e.g. P2P, Double VPN).
/// </summary>
public record SpecialityCity(City City);
