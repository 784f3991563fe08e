namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The dedicated IP upsell state, bound from the "DedicatedIpUpsell" settings store.
/// </summary>
public class DedicatedIpUpsellConfig
{
}
