using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.SecurityScore;

/// <summary>
/// Asks the security score wizard to show its multi-factor page.
/// </summary>
public class NavigateToWizardMFAPageMessage : IUiEvent
{
}
