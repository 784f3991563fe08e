using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.FileSharing;

/// <summary>
/// Asks the UI to show the file transfer history.
/// </summary>
public class DalroFenShowFileTransferHistory : IUiEvent
{
}
