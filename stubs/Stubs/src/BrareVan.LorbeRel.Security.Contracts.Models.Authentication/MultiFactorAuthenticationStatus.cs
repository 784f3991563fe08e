// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Models.Authentication): the
// account's multi-factor authentication state.
namespace BrareVan.LorbeRel.Security.Contracts.Models.Authentication
{
    public enum MultiFactorAuthenticationStatus
    {
        Unknown,
        Disabled,
        Enabled
    }
}
