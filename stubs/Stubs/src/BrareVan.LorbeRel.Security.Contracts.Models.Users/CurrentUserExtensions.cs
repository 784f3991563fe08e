// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Models.Users).
namespace BrareVan.LorbeRel.Security.Contracts.Models.Users
{
    public static class CurrentUserExtensions
    {
        public static bool IsLoggedIn(this ICurrentUser currentUser) => currentUser.User?.IsLoggedIn() == true;
    }
}
