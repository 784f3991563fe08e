using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.DeepLink;

/// <summary>
/// Published when no legacy deep link action handler takes a link, for the shell's deep link handlers.
/// </summary>
public class DeepLinkWasCalledEvent : IEvent
{
    public DeepLinkWasCalledEvent(Uri deepLinkUri)
    {
        DeepLinkUri = deepLinkUri;
    }

    public Uri DeepLinkUri { get; }
}
