using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Meshnet;

/// <summary>
/// Asks the UI to show the meshnet tab.
/// </summary>
public class ShowMeshnetMainWindow : IUiEvent
{
}
