namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Kept once per app: the state of moving the connection preferences into the shared store.
/// </summary>
public sealed class ConnectionPreferencesMigrationStatus
{
}
