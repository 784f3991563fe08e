namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The connection rating state, bound from the "ConnectionRating" settings store.
/// </summary>
public class ConnectionRatingConfig
{
}
