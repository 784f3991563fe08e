namespace LorbeRel.Core.Interfaces.FeatureConfig;

/// <summary>
/// Meshnet's feature settings (the toast notifier takes it; none of its members are read yet).
/// </summary>
public interface IMeshnetFeatureConfig
{
}
