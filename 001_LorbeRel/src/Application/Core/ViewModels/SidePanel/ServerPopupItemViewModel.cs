using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// A server group (country, city, speciality or dedicated IP group) listed in a side panel popup.
/// </summary>
public class ServerPopupItemViewModel
{
    public ServerPopupItemViewModel(ServerGroup group)
    {
        Group = group;
    }

    public ServerGroup Group { get; }

    public string Name => Group.Name;

    public string ServerName => Group.Name;

    public string CountryName => Group is City city ? city.CountryName : Group.Name;

    public string DisplayIpGroupName => CountryName;

    public string IpName => Group.Name;

    /// <summary>The id the group's icon is looked up by (GroupIcons).</summary>
    public string Image => Group.Name;

    public bool IsAvailable { get; set; } = true;

    public bool IsSupported { get; set; } = true;

    public bool IsMfaRequired { get; set; }

    /// <summary>The load of the group's best server, in percent.</summary>
    public int Load { get; set; }
}
