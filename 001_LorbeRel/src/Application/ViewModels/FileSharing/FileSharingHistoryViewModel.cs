using BrareVan.DalroFen.Entities.Sessions;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.FileSharing.Models;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.InAppNotifications;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Models.Notifications.Other;
using MediatR;

namespace LorbeRel.Application.ViewModels.FileSharing;

/// <summary>
/// The file transfer history: a file the user accepts from a meshnet device is listed as in progress; cancelling its
/// transfer marks it cancelled. A cancelled transfer's change arrives as an in-app notification: it is asked to be
/// previewed, which keeps it for the notifications tab.
/// </summary>
public class FileSharingHistoryViewModel : Screen,
    INotificationHandler<DalroFenAcceptFileTransfer>,
    INotificationHandler<DalroFenCancelTransfer>,
    INotificationHandler<FileTransferChange>
{
    /// <summary>
    /// Keyed by transfer id so that cancels and later changes find the row. A repeated accept for
    /// the same id replaces the entry but leaves the earlier row listed.
    /// </summary>
    private readonly Dictionary<Guid, TransferableItemModel> _transfers = new();
    private readonly IEventFacade _eventFacade;

    public FileSharingHistoryViewModel(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public BindableCollection<TransferableItemModel> Transfers { get; } = new();

    public Task Handle(DalroFenAcceptFileTransfer notification, CancellationToken cancellationToken)
    {
        var item = new TransferableItemModel { Name = notification.FileName, ItemType = ItemType.File, TransferStatus = SessionNodeStatus.InProgress };
        _transfers[notification.TransferId] = item;
        Transfers.Add(item);
        return Task.CompletedTask;
    }

    public Task Handle(DalroFenCancelTransfer notification, CancellationToken cancellationToken)
    {
        if (_transfers.TryGetValue(notification.TransferId, out var item))
        {
            item.TransferStatus = SessionNodeStatus.Canceled;
            // The item's status changed in place, so the list is refreshed for views to redraw it.
            Transfers.Refresh();
        }

        return Task.CompletedTask;
    }

    public Task Handle(FileTransferChange notification, CancellationToken cancellationToken)
    {
        // Only tracked transfers already marked cancelled produce a preview; every other change is
        // ignored.
        if (!_transfers.TryGetValue(notification.TransferId, out var item) || item.TransferStatus != SessionNodeStatus.Canceled)
        {
            return Task.CompletedTask;
        }

        // The message id is the transfer id, and the body is the status name.
        return _eventFacade.PublishAsync(new DalroFenInAppNotificationPreviewRequestedMessage(new DalroFenNotification
        {
            MessageId = notification.TransferId.ToString(),
            Created = DateTime.Now,
            TransferId = notification.TransferId,
            FileName = item.Name,
            FinishStatus = TransferFinishStatus.Canceled,
            AppNotification = new AppNotification { Title = item.Name, Body = item.TransferStatus.ToString() }
        }), cancellationToken);
    }
}
