using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.SecurityScore;

/// <summary>
/// Asks the UI to show the security score tab.
/// </summary>
public class DisplaySecurityScoreTabMessage : IUiEvent
{
}
