using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.InAppNotifications;

/// <summary>
/// A file transfer changed.
/// </summary>
public class FileTransferChange : IEvent
{
    public FileTransferChange(Guid transferId)
    {
        TransferId = transferId;
    }

    public Guid TransferId { get; }
}
