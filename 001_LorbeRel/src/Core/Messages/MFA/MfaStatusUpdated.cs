using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.MFA;

/// <summary>
/// Published when the account's multi-factor state may have changed.
/// </summary>
public class MfaStatusUpdated : IEvent
{
}
