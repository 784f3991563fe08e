// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Models.Users): there is no sign-in
// service here; the user is signed out until the sign-in stand-in (ExchangeTokenSignIn) accepts a login link's token.
namespace BrareVan.LorbeRel.Security.Contracts.Models.Users
{
    public class CurrentUser : ICurrentUser
    {
        public User User { get; internal set; } = User.Anonymous;
    }
}
