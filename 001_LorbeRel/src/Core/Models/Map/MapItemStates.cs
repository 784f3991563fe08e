namespace LorbeRel.Core.Models.Map;

/// <summary>
/// The state of a map pin.
/// </summary>
public enum MapItemStates
{
    Available,
    OnAvailable,
    OnValid
}
