using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Views.InAppNotifications.PreviewNotifications;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class InAppNotificationsTests
{
    [Fact]
    public async Task AnIncomingFileIsAcceptedAndSeveralFilesAreReviewed()
    {
        var bus = new AppBus().Record<DalroFenAcceptFileTransfer>().Record<DalroFenShowFileTransferHistory>();
        var id = Guid.NewGuid();

        await new DalroFenInAppNotificationPending(bus.Events, new DalroFenNotification { TransferId = id, FileId = "1", FileName = "a.txt" }).AcceptOrReviewTransfer(false);
        await new DalroFenInAppNotificationPending(bus.Events, new DalroFenNotification { TransferId = id }).AcceptOrReviewTransfer(false);

        Assert.Equal(id, Assert.IsType<DalroFenAcceptFileTransfer>(bus[0]).TransferId);
        Assert.IsType<DalroFenShowFileTransferHistory>(bus[1]);
    }

    private sealed class Focus(bool inFocus) : IAppFocusInspector
    {
        public bool IsApplicationInFocus() => inFocus;
        public bool IsApplicationActive() => false;
    }

    [Fact]
    public async Task PreviewsShowOnlyWhileTheAppHasFocusAndTheDetailsWindowIsClosed()
    {
        var details = new InAppNotificationDetailsContainerViewModel();

        Assert.True(new PreviewNotificationsValidation(new Focus(true), details).IsValidToNotify());
        Assert.False(new PreviewNotificationsValidation(new Focus(false), details).IsValidToNotify());
        await ((IActivate)details).ActivateAsync();
        Assert.False(new PreviewNotificationsValidation(new Focus(true), details).IsValidToNotify());
    }
}
