using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// The exchange token of a login link could not be turned into a session.
/// </summary>
public class ExchangeTokenResolutionFailure : IEvent
{
    public ExchangeTokenResolutionFailure(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
