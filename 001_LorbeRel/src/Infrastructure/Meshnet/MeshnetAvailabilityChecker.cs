using BrareVan.LorbeRel.Security.Contracts.Models.Users;
using LorbeRel.Core.Interfaces.Meshnet;

namespace LorbeRel.Infrastructure.Meshnet;

/// <summary>
/// Meshnet is part of the app for everyone (no feature setting hides it), and can be turned on by a signed-in user.
/// </summary>
public class MeshnetAvailabilityChecker : IMeshnetAvailabilityChecker
{
    private readonly ICurrentUser _currentUser;

    public MeshnetAvailabilityChecker(ICurrentUser currentUser)
    {
        _currentUser = currentUser;
    }

    public bool ShouldMeshnetBeShown() => true;

    public Task<bool> IsAvailable() => Task.FromResult(_currentUser.IsLoggedIn());
}
