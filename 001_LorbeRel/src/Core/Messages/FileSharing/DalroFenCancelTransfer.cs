using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.FileSharing;

/// <summary>
/// Cancels a file transfer.
/// </summary>
public class DalroFenCancelTransfer : IEvent
{
    public DalroFenCancelTransfer(Guid transferId)
    {
        TransferId = transferId;
    }

    public Guid TransferId { get; }
}
