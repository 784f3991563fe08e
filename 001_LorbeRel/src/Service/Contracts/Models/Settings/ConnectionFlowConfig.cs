namespace LorbeRel.Service.Contracts.Models.Settings;

/// <summary>
/// The connection flow settings shared with the service ("ConnectionFlow" store).
/// </summary>
public class ConnectionFlowConfig
{
}
