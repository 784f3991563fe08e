// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Models.Users): there is no sign-in
// service here, so the current user stays signed out.
namespace BrareVan.LorbeRel.Security.Contracts.Models.Users
{
    public class CurrentUser : ICurrentUser
    {
        public User User { get; } = User.Anonymous;
    }
}
