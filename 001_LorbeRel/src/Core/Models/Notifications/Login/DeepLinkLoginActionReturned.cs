using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// A login link came back done from the browser.
/// </summary>
public class DeepLinkLoginActionReturned : IEvent
{
    public DeepLinkLoginActionReturned(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
