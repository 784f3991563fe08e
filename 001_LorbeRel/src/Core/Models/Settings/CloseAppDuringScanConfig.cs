namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// Whether to close the app during a scan, bound from the "local" settings store.
/// </summary>
public class CloseAppDuringScanConfig
{
}
