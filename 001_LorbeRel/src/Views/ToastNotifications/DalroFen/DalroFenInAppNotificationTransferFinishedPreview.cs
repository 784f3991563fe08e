/*
 * Wraps a finished-transfer notification model as a toast message whose display part is built by
 * CreateDisplayPart and bound to this instance. The constructor copies the model's device, file,
 * state and header values into properties for binding, while OpenFileLocation and Review forward
 * to the wrapped model. The show, close and display-option hooks do nothing, and
 * ChangeStateToShown returns a completed task without changing any state.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Enums;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotifications.DalroFen;

public class DalroFenInAppNotificationTransferFinishedPreview : MessageBase<DalroFenInAppNotificationTransferFinishedPreviewDisplayPart>,
    INotifyPropertyChanged
{
    /// <summary>
    /// Kept after construction so OpenFileLocation and Review can delegate to the source
    /// notification.
    /// </summary>
    private readonly DalroFenInAppNotificationFinished _dalroFenInAppNotification;

    public event PropertyChangedEventHandler? PropertyChanged;

    public string FileExtension { get; }

    public string DisplayFileName { get; }

    public long Size { get; }

    public bool IsMultipleFiles { get; }

    public string FullFileName { get; }

    public DalroFenInAppNotificationState NotificationState { get; }

    public string? BeginningOfNotificationHeader { get; set; }

    public string? EndingOfNotificationHeader { get; set; }

    public bool IsNotificationShown { get; }

    public string DeviceDisplayName { get; }

    protected override void UpdateDisplayOptions(DalroFenInAppNotificationTransferFinishedPreviewDisplayPart displayPart, MessageOptions options)
    {
    }

    protected override DalroFenInAppNotificationTransferFinishedPreviewDisplayPart CreateDisplayPart()
    {
        // Passing this instance lets the display part bind to the copied properties above.
        return new DalroFenInAppNotificationTransferFinishedPreviewDisplayPart(this);
    }

    public DalroFenInAppNotificationTransferFinishedPreview(DalroFenInAppNotificationFinished melranexNotification,
        MessageOptions messageOptions)
        : base("DalroFenInAppNotificationTransferFinished", messageOptions)
    {
        _dalroFenInAppNotification = melranexNotification;
        DeviceDisplayName = _dalroFenInAppNotification.DeviceDisplayName;
        // A null FileId sets IsMultipleFiles to true, and any non-null id sets it to false.
        IsMultipleFiles = _dalroFenInAppNotification.FileId == null;
        Size = _dalroFenInAppNotification.Size;
        FileExtension = _dalroFenInAppNotification.FileExtension;
        DisplayFileName = _dalroFenInAppNotification.DisplayFileName;
        FullFileName = _dalroFenInAppNotification.FullFileName;
        NotificationState = _dalroFenInAppNotification.NotificationState;
        BeginningOfNotificationHeader = _dalroFenInAppNotification.BeginningOfNotificationHeader;
        EndingOfNotificationHeader = _dalroFenInAppNotification.EndingOfNotificationHeader;
        IsNotificationShown = _dalroFenInAppNotification.IsNotificationShown;
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public Task ChangeStateToShown()
    {
        return Task.CompletedTask;
    }

    public async Task OpenFileLocation()
    {
        // The awaited call runs on the wrapped model, so any exception it throws reaches the
        // caller.
        await _dalroFenInAppNotification.OpenFileLocation();
    }

    public async Task Review()
    {
        await _dalroFenInAppNotification.Review();
    }

    protected override void OnShow()
    {
    }

    protected override void OnClose()
    {
    }
}
