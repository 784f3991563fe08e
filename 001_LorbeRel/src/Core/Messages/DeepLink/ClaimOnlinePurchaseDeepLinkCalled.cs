using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.DeepLink;

/// <summary>
/// Published when a claim-online-purchase link is opened.
/// </summary>
public class ClaimOnlinePurchaseDeepLinkCalled : IEvent
{
}
