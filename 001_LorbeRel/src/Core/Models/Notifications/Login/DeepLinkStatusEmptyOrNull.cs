using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Login;

/// <summary>
/// A login link came back without a status.
/// </summary>
public class DeepLinkStatusEmptyOrNull : IEvent
{
    public DeepLinkStatusEmptyOrNull(LoginAction loginAction)
    {
        LoginAction = loginAction;
    }

    public LoginAction LoginAction { get; }
}
