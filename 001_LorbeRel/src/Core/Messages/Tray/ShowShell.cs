using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Tray;

/// <summary>
/// Asks the shell window to show and come to the front.
/// </summary>
public class ShowShell : IUiEvent
{
}
