/*
 * Plain description of one application entry. StartupArgs starts empty rather than null, and the
 * other properties start unset.
 */
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Service.Settings.Models;

public class AppInfo
{
    public string Name { get; set; }

    public string Path { get; set; }

    public AppType AppType { get; set; }

    public string StartupArgs { get; set; } = string.Empty;
}
