using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// A login link came back without an exchange token.
/// </summary>
public class ExchangeTokenNullOrEmpty : IEvent
{
    public ExchangeTokenNullOrEmpty(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
