/*
 * Wraps a finished file-transfer notification as a ToastNotifications message. The constructor
 * copies the device, file, state and header-text values from the wrapped object into properties
 * for the bound view. OpenFileLocation and Review forward to the wrapped finished notification.
 * The show, close and display-option overrides are empty. ChangeStateToShown only returns a
 * completed task.
 */
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld.DalroFen;

public class DalroFenInAppNotificationTransferFinishedPreview : MessageBase<DalroFenInAppNotificationTransferFinishedPreviewDisplayPart>, INotifyPropertyChanged
{
    private readonly DalroFenInAppNotificationFinished _dalroFenInAppNotification;

    public event PropertyChangedEventHandler? PropertyChanged;

    protected override void UpdateDisplayOptions(DalroFenInAppNotificationTransferFinishedPreviewDisplayPart displayPart, MessageOptions options)
    {
    }

    protected override DalroFenInAppNotificationTransferFinishedPreviewDisplayPart CreateDisplayPart()
    {
        return new DalroFenInAppNotificationTransferFinishedPreviewDisplayPart(this);
    }

    public DalroFenInAppNotificationTransferFinishedPreview(DalroFenInAppNotificationFinished melranexNotification, MessageOptions messageOptions)
        : base("DalroFenInAppNotificationTransferFinished", messageOptions)
    {
        _dalroFenInAppNotification = melranexNotification;

        DeviceDisplayName = _dalroFenInAppNotification.DeviceDisplayName;
        // As with the pending preview, a null FileId marks a transfer of several files.
        IsMultipleFiles = _dalroFenInAppNotification.FileId is null;
        Size = _dalroFenInAppNotification.Size;
        FileExtension = _dalroFenInAppNotification.FileExtension;
        DisplayFileName = _dalroFenInAppNotification.DisplayFileName;
        FullFileName = _dalroFenInAppNotification.FullFileName;
        // This is copied once, so a later state change on the wrapped object does not show here.
        NotificationState = _dalroFenInAppNotification.NotificationState;
        // These two header parts are copied at construction. Their setters raise no
        // PropertyChanged, so a bound view does not refresh when they are assigned.
        BeginningOfNotificationHeader = _dalroFenInAppNotification.BeginningOfNotificationHeader;
        EndingOfNotificationHeader = _dalroFenInAppNotification.EndingOfNotificationHeader;
        IsNotificationShown = _dalroFenInAppNotification.IsNotificationShown;
    }

    public Task ChangeStateToShown()
    {
        return Task.CompletedTask;
    }

    protected override void OnShow()
    {
    }

    protected override void OnClose()
    {
    }

    public string FileExtension { get; }
    public string DisplayFileName { get; }
    public long Size { get; }
    public bool IsMultipleFiles { get; }
    public string FullFileName { get; }
    public DalroFenInAppNotificationState NotificationState { get; }
    public string BeginningOfNotificationHeader { get; set; }
    public string EndingOfNotificationHeader { get; set; }
    public bool IsNotificationShown { get; }
    public string DeviceDisplayName { get; }

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public async Task OpenFileLocation()
    {
        // Forwards to the wrapped finished notification; any exception reaches the awaiting
        // caller.
        await _dalroFenInAppNotification.OpenFileLocation();
    }

    public async Task Review()
    {
        await _dalroFenInAppNotification.Review();
    }
}
