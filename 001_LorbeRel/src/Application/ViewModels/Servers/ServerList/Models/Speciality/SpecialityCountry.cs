using LorbeRel.Application.ViewModels.Servers.ServerList.Models;

namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models.Speciality;

/// <summary>
/// A country of a speciality server group (e.g. P2P, Double VPN).
/// </summary>
public record SpecialityCountry(Country Country);
