namespace LorbeRel.Infrastructure.Meshnet;

/// <summary>
/// Checks a deep link's origin signature. Nothing here signs the links meshnet's toasts carry (the meshnet module that
/// would is a stand-in) and no signing key ships, so no signature verifies: with origin validation on
/// (LorbeRelFeatureConfig.DeeplinkOriginValidationEnabled, off by default) every such link is refused.
/// </summary>
public class DeepLinkOriginValidator : IDeepLinkOriginValidator
{
    public Task<bool> ValidateSignature(string query) => Task.FromResult(false);
}
