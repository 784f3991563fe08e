using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// The exchange token of a login link could not be stored.
/// </summary>
public class ExchangeTokenSetError : IEvent
{
    public ExchangeTokenSetError(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
