using LorbeRel.Application.ViewModels.Servers.ServerList.Models;

namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models.Speciality;

/// <summary>
/// A city in a specialty server group's list.
/// </summary>
public class SpecialityCity
{
    public City City { get; set; }
}
