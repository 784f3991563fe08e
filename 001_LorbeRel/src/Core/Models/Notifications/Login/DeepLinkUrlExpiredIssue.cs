using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// A login link was opened again after it had been used.
/// </summary>
public class DeepLinkUrlExpiredIssue : IEvent
{
    public DeepLinkUrlExpiredIssue(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
