namespace LorbeRel.Core.Interfaces.AutoConnect;

/// <summary>
/// Keeps the auto-connect setting and its suspension.
/// </summary>
public interface IAutoConnectSettingManager
{
    Task SuspendAutoConnectOnManualDisconnect();
}
