namespace LorbeRel.Core.Models.UiStates;

/// <summary>
/// What the UI asks to connect to.
/// </summary>
public class UiConnectParameters
{
    public LorbeRel.Core.Models.ConnectionType ConnectionType { get; set; }
    public LorbeRel.Core.Models.Servers.ServerDescription? DirectServerToConnect { get; set; }
    public LorbeRel.Core.Models.Servers.VpnServerQuery Query { get; set; }
    public LorbeRel.Core.Models.Analytics.ConnectAnalyticsData AnalyticsData { get; set; }
}
