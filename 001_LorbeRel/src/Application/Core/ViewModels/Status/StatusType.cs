namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The VPN status the status strip shows.
/// </summary>
public enum StatusType
{
    Unprotected,
    Disabled,
    Connecting,
    AutoConnect,
    Protected,
    Paused,
    Failed,
    Meshnet,
}
