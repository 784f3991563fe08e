using BrareVan.LorbeRel.Security.Contracts.Models.Users;
using BrareVan.LorbeRel.Security.Contracts.UserSession;

namespace LorbeRel.Application.Core.Services.UserSession;

/// <summary>
/// Brings the signed-in user's data up to date; authenticated while the current user is signed in.
/// </summary>
public class UserDataSynchronizer : IUserDataSynchronizer
{
    private readonly ICurrentUser _currentUser;

    public UserDataSynchronizer(ICurrentUser currentUser)
    {
        _currentUser = currentUser;
    }

    public Task<bool> TryAuthenticate(bool force = false) => Task.FromResult(_currentUser.IsLoggedIn());
}
