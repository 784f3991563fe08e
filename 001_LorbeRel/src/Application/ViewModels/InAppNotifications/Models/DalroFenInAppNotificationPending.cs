using LorbeRel.Application.Extensions;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Models.Meshnet;

namespace LorbeRel.Application.ViewModels.InAppNotifications.Models;

/// <summary>
/// An incoming file transfer waiting for the user: accepting a single file (or any when always accepting)
/// starts it, several files open the transfer history for review.
/// </summary>
public class DalroFenInAppNotificationPending
{
    private readonly IEventFacade _eventFacade;
    private readonly DalroFenNotification _notification;

    public DalroFenInAppNotificationPending(IEventFacade eventFacade, DalroFenNotification notification)
    {
        _eventFacade = eventFacade;
        _notification = notification;
    }

    public string FileId => _notification.FileId;

    public long Size => _notification.Size;

    public string FullFileName => _notification.FileName;

    public string FileExtension => FullFileName.ToExtensionSafe();

    public string DisplayFileName => FullFileName.ToFileNameWithoutExtensionSafe();

    public string DeviceDisplayName => _notification.DeviceName;

    public bool HasAnyHistory => _notification.HasAnyHistory;

    public DateTime CreatedTime => _notification.Created;

    public Task AcceptOrReviewTransfer(bool alwaysAcceptFiles)
    {
        // With always accepting, or when the notification carries a file id, the transfer is
        // accepted under the file's name. Otherwise the history opens instead.
        return alwaysAcceptFiles || FileId is not null
            ? _eventFacade.PublishAsync(new DalroFenAcceptFileTransfer(_notification.TransferId, FullFileName))
            : _eventFacade.PublishAsync(new DalroFenShowFileTransferHistory());
    }

    public Task CancelTransfer()
    {
        // Only the transfer id is sent. The history marks the transfer cancelled only if it is
        // tracked there.
        return _eventFacade.PublishAsync(new DalroFenCancelTransfer(_notification.TransferId));
    }
}
