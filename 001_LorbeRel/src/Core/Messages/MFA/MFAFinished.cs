using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.MFA;

/// <summary>
/// Published when the multi-factor set-up finished in the browser.
/// </summary>
public class MFAFinished : IEvent
{
}
