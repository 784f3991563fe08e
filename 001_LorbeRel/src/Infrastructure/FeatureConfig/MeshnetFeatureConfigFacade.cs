using LorbeRel.Core.Interfaces.FeatureConfig;

namespace LorbeRel.Infrastructure.FeatureConfig;

/// <summary>
/// Meshnet's feature settings as the toast notifier takes them; it reads none of them yet, so this holds none.
/// </summary>
public class MeshnetFeatureConfigFacade : IMeshnetFeatureConfig
{
}
