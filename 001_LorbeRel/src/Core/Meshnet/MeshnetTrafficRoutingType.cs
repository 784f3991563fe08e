namespace LorbeRel.Core.Meshnet;

/// <summary>
/// Which way a meshnet peer may route traffic through this device.
/// </summary>
public enum MeshnetTrafficRoutingType
{
    InOutEnabled,
    ReceiveOnly,
    SendOnly,
    InOutDisabled
}
