namespace LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

/// <summary>
/// Where the connection card is laid out: on the dashboard or in the side panel.
/// </summary>
public enum CardLayoutState
{
    SidePanel,
    Dashboard,
}
