namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Kept once per app: the state of moving the split tunnelling settings into the shared store.
/// </summary>
public sealed class SplitTunnelingMigrationStatus
{
}
