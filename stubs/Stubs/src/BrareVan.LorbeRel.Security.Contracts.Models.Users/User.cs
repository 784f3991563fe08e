// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Models.Users.User).
namespace BrareVan.LorbeRel.Security.Contracts.Models.Users
{
    public class User
    {
        public User(string email, bool loggedIn)
        {
            Email = email;
            LoggedIn = loggedIn;
        }

        public static User Anonymous { get; } = new User(null, false);

        public string Email { get; }

        private bool LoggedIn { get; }

        public bool IsLoggedIn() => LoggedIn;
    }
}
