namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Kept once per app: the state of moving the connection flow settings into the shared store.
/// </summary>
public sealed class ConnectionFlowMigrationStatus
{
}
