namespace LorbeRel.Infrastructure.Meshnet;

/// <summary>
/// Checks that a deep link's query carries a valid signature of its origin.
/// </summary>
public interface IDeepLinkOriginValidator
{
    Task<bool> ValidateSignature(string query);
}
