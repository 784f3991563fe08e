using System.Diagnostics;
using BrareVan.DalroFen.Entities.Sessions;
using LorbeRel.Application.Extensions;
using LorbeRel.Core.Enums;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Extensions;
using LorbeRel.Resources;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Application.ViewModels.InAppNotifications.Models;

/// <summary>
/// A file transfer that ended: its outcome, the header around the file name, and the ways to look at the
/// file (its folder, or the transfer history).
/// </summary>
public class DalroFenInAppNotificationFinished
{
    private readonly IEventFacade _eventFacade;
    private readonly DalroFenNotification _notification;
    private readonly ILogger<DalroFenInAppNotificationFinished> _logger;

    public DalroFenInAppNotificationFinished(IEventFacade eventFacade, DalroFenNotification notification,
        ILogger<DalroFenInAppNotificationFinished> logger)
    {
        _eventFacade = eventFacade;
        _notification = notification;
        _logger = logger;
    }

    public string FileId => _notification.FileId;

    public long Size => _notification.Size;

    public string FullFileName => _notification.FileName;

    public string FileExtension => FullFileName.ToExtensionSafe();

    public string DisplayFileName => FullFileName.ToFileNameWithoutExtensionSafe();

    public string DeviceDisplayName => _notification.DeviceName;

    public bool IsNotificationShown => _notification.State == InAppNotificationState.Shown;

    /// <summary>
    /// Only NoError is success and only Canceled is info. Every other finish status shows as an
    /// error.
    /// </summary>
    public DalroFenInAppNotificationState NotificationState => _notification.FinishStatus switch
    {
        TransferFinishStatus.NoError => DalroFenInAppNotificationState.Success,
        TransferFinishStatus.Canceled => DalroFenInAppNotificationState.Info,
        _ => DalroFenInAppNotificationState.Error
    };

    /// <summary>
    /// Cancelled transfers get the failed header too, since only success picks the finished one.
    /// </summary>
    public string BeginningOfNotificationHeader => (NotificationState == DalroFenInAppNotificationState.Success
        ? TranslationKeys.FileTransferFinishedHeader
        : TranslationKeys.FileTransferFailedHeader).GetValue();

    public string EndingOfNotificationHeader => DeviceDisplayName;

    public Task OpenFileLocation()
    {
        try
        {
            // Explorer's /select opens the folder with the file highlighted. The path is quoted so
            // spaces do not split it.
            Process.Start("explorer.exe", $"/select,\"{_notification.FilePath}\"");
        }
        catch (Exception e)
        {
            // A failed start is logged and swallowed, so the returned task always completes.
            _logger.LogError(e, "Failed to open the location of {file}.", FullFileName);
        }

        return Task.CompletedTask;
    }

    public Task Review()
    {
        // The meshnet windows handler acts on this by showing the history window, unless it is
        // already open.
        return _eventFacade.PublishAsync(new DalroFenShowFileTransferHistory());
    }
}
