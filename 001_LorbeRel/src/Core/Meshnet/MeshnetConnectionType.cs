namespace LorbeRel.Core.Meshnet;

/// <summary>
/// Which way a meshnet peer connection lets traffic through, as the device list shows it.
/// </summary>
public enum MeshnetConnectionType
{
    Offline,
    Waiting,
    InOutEnabled,
    ReceiveOnly,
    SendOnly,
    InOutDisabled
}
