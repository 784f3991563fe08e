using BrareVan.DalroFen.Entities.Sessions;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.FileSharing.Models;
using LorbeRel.Core.Messages.FileSharing;
using MediatR;

namespace LorbeRel.Application.ViewModels.FileSharing;

/// <summary>
/// The file transfer history: a file the user accepts from a meshnet device is listed as in progress; cancelling its
/// transfer marks it cancelled.
/// </summary>
public class FileSharingHistoryViewModel : Screen,
    INotificationHandler<DalroFenAcceptFileTransfer>,
    INotificationHandler<DalroFenCancelTransfer>
{
    private readonly Dictionary<Guid, TransferableItemModel> _transfers = new();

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
            Transfers.Refresh();
        }

        return Task.CompletedTask;
    }
}
