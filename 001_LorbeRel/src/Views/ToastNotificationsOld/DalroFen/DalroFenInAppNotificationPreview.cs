/*
 * Wraps a pending file-transfer notification as a ToastNotifications message for display. The
 * constructor copies the file and device details into read-only properties, so the bound view sees
 * a snapshot taken at creation. CreateDisplayPart gives the view this object to bind to.
 * AcceptOrReviewTransfer and CancelTransfer forward to the wrapped pending notification. The show,
 * close and display-option overrides do nothing.
 */
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Enums;
using LorbeRel.Core.Extensions;
using LorbeRel.Resources;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld.DalroFen;

public class DalroFenInAppNotificationPreview : MessageBase<DalroFenInAppNotificationPreviewDisplayPart>, INotifyPropertyChanged
{
    private readonly DalroFenInAppNotificationPending _dalroFenInAppNotification;

    public event PropertyChangedEventHandler? PropertyChanged;

    protected override void UpdateDisplayOptions(DalroFenInAppNotificationPreviewDisplayPart displayPart, MessageOptions options)
    {
    }

    protected override DalroFenInAppNotificationPreviewDisplayPart CreateDisplayPart()
    {
        // The display part binds to this instance, so its XAML reads the properties below.
        return new DalroFenInAppNotificationPreviewDisplayPart(this);
    }

    public DalroFenInAppNotificationPreview(DalroFenInAppNotificationPending melranexNotification, MessageOptions messageOptions)
        : base("DalroFenInAppNotification", messageOptions)
    {
        _dalroFenInAppNotification = melranexNotification;

        // A null FileId is treated as a multi-file transfer; this also picks the single or
        // all-files label below.
        IsMultipleFiles = _dalroFenInAppNotification.FileId is null;
        Size = _dalroFenInAppNotification.Size;
        FileExtension = _dalroFenInAppNotification.FileExtension;
        FullFileName = _dalroFenInAppNotification.FullFileName;
        DisplayFileName = _dalroFenInAppNotification.DisplayFileName;

        // Resolved once at construction, so the label does not follow a later language change.
        TranslationSingleOrMultipleFiles = IsMultipleFiles
            ? TranslationKeys.AllFiles.GetValue()
            : TranslationKeys.SingleFile.GetValue();

        DeviceDisplayName = _dalroFenInAppNotification.DeviceDisplayName;
        HasAnyHistory = _dalroFenInAppNotification.HasAnyHistory;
        CreatedTime = melranexNotification.CreatedTime;
    }

    public Task ChangeStateToShown()
    {
        // Does nothing and completes at once.
        return Task.CompletedTask;
    }

    protected override void OnShow()
    {
    }

    protected override void OnClose()
    {
    }

    public string TranslationSingleOrMultipleFiles { get; }
    public string FileExtension { get; }
    public string FullFileName { get; }
    public string DisplayFileName { get; }
    public long Size { get; }
    public bool IsMultipleFiles { get; }
    public bool HasAnyHistory { get; }
    public DateTime CreatedTime { get; }
    public string DeviceDisplayName { get; }

    public async Task AcceptOrReviewTransfer(bool alwaysAcceptFiles)
    {
        // The alwaysAcceptFiles flag is passed through unchanged.
        await _dalroFenInAppNotification.AcceptOrReviewTransfer(alwaysAcceptFiles);
    }

    public async Task CancelTransfer()
    {
        await _dalroFenInAppNotification.CancelTransfer();
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // The properties are get-only and nothing here calls this, so bindings get their values
        // once.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
