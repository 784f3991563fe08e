using BrareVan.DalroFen.Entities.Sessions;
using LorbeRel.Core.Models.InAppNotifications;

namespace LorbeRel.Core.Models.Meshnet;

/// <summary>
/// An in-app notification about a meshnet file transfer: an incoming one waiting for the user, or one that
/// ended. FileId is null for a transfer of several files.
/// </summary>
public class DalroFenNotification : InAppNotificationData
{
    public Guid TransferId { get; init; }

    public bool IsIncomingTransfer { get; init; }

    public string FileId { get; init; }

    public string FileName { get; init; }

    public string FilePath { get; init; }

    public long Size { get; init; }

    public string DeviceName { get; init; }

    public bool HasAnyHistory { get; init; }

    public TransferFinishStatus FinishStatus { get; init; }
}
