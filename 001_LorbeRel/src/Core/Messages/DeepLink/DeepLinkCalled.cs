using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.DeepLink;

/// <summary>
/// Published when the app is launched or invoked with a lorberel:// link.
/// </summary>
public class DeepLinkCalled : IEvent
{
    public DeepLinkCalled(Uri deepLinkUri)
    {
        DeepLinkUri = deepLinkUri;
    }

    public Uri DeepLinkUri { get; }
}
