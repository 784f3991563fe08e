/*
 * Event carrying the id of the transfer to accept and a file name; both are set once in the
 * constructor and are read-only after.
 */
using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.FileSharing;

/// <summary>
/// Accepts an incoming file transfer.
/// </summary>
public class DalroFenAcceptFileTransfer : IEvent
{
    public DalroFenAcceptFileTransfer(Guid transferId, string fileName)
    {
        TransferId = transferId;
        FileName = fileName;
    }

    public Guid TransferId { get; }
    public string FileName { get; }
}
