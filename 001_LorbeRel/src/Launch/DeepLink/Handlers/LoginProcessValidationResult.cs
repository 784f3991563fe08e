
namespace LorbeRel.Launch.DeepLink.Handlers;

/// <summary>
/// Defines result of <see cref="LoginProcessValidationResult"/>
/// </summary>
internal enum LoginProcessValidationResult
{
    /// <summary>
    /// Login process in app is valid
    /// </summary>
    CanProcess = 0,

    /// <summary>
    /// <see cref="LoginState.LoggedIn"/>
    /// </summary>
    UserIsLoggedIn = 1,

    /// <summary>
    /// Deep link has been expired
    /// </summary>
    UriExpired = 2
}
