namespace LorbeRel.Core.Models.RecentsServers;

/// <summary>
/// A recently used connection target.
/// </summary>
public class Recent
{
    public string Name { get; set; }
    public RecentType Type { get; set; }
    public LorbeRel.Core.Models.UiStates.UiConnectParameters UiConnectParameters { get; set; }
}
