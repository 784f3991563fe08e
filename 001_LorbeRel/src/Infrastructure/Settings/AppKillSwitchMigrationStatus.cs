namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Kept once per app: the state of moving the app kill switch settings into the shared store.
/// </summary>
public sealed class AppKillSwitchMigrationStatus
{
}
