using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.EvriLix;

/// <summary>
/// Asks the UI to show the cloud storage tab.
/// </summary>
public class DisplayEvriLixTab : IUiEvent
{
}
