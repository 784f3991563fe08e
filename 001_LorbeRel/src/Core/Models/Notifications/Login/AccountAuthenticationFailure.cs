using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// The sign-in from a login link failed.
/// </summary>
public class AccountAuthenticationFailure : IEvent
{
    public AccountAuthenticationFailure(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
