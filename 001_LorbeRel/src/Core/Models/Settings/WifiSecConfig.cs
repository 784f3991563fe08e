namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The Wi-Fi security state, bound from the "WifiSec" settings store.
/// </summary>
public class WifiSecConfig
{
}
