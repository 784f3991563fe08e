// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Models.Users.ICurrentUser).
namespace BrareVan.LorbeRel.Security.Contracts.Models.Users
{
    public interface ICurrentUser
    {
        User User { get; }
    }
}
