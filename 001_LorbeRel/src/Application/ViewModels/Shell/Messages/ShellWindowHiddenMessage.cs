using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Application.ViewModels.Shell.Messages;

/// <summary>
/// The main window was hidden (to the tray).
/// </summary>
public class ShellWindowHiddenMessage : IUiEvent
{
}
