namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The connection details preference, bound from the "ConnectionDetails" settings store.
/// </summary>
public class ConnectionDetailsConfig
{
}
