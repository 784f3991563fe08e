namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The automatic protocol change state, bound from the "AutoProtocolChange" settings store.
/// </summary>
public class AutoProtocolChangeConfig
{
}
