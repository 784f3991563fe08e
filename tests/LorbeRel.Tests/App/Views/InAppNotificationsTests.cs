/*
 * Tests in-app notification handling through the app's container. The first test runs two panel
 * actions for incoming transfers, then checks which transfer reaches the file-sharing history and
 * which window opened; it reuses the meshnet tests' builder, which records shown windows. The
 * second test flips a fake focus inspector and activates the details container to see when
 * previews may be shown.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Views.InAppNotifications.PreviewNotifications;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class InAppNotificationsTests
{
    [Fact]
    public async Task AnIncomingFileIsAcceptedAndSeveralFilesAreReviewed()
    {
        var (container, windows) = MeshnetTests.Build();
        var panel = container.Resolve<NotificationPanelViewModel>();

        // Only this notification carries a file id and name. The assertions below expect exactly
        // one history entry, named a.txt, so the second notification, which has neither, must add
        // no transfer.
        await panel.RunAction(new DalroFenNotification { IsIncomingTransfer = true, TransferId = Guid.NewGuid(), FileId = "1", FileName = "a.txt" });
        await panel.RunAction(new DalroFenNotification { IsIncomingTransfer = true, TransferId = Guid.NewGuid() });

        var history = container.Resolve<FileSharingHistoryViewModel>();
        Assert.Equal("a.txt", Assert.Single(history.Transfers).Name);
        // The history is expected to be the only window the two actions open, and the same
        // instance the container resolves.
        Assert.Same(history, Assert.Single(windows.Shown));
    }

    /// <summary>Which window the system has in front.</summary>
    private sealed class Focus : IAppFocusInspector
    {
        /// <summary>
        /// A public field the test flips between checks. Validation follows each change, so the
        /// inspector is read on every call and not cached.
        /// </summary>
        public bool InFocus = true;
        public bool IsApplicationInFocus() => InFocus;
        public bool IsApplicationActive() => false;
    }

    [Fact]
    public async Task PreviewsShowOnlyWhileTheAppHasFocusAndTheDetailsWindowIsClosed()
    {
        var focus = new Focus();
        using var container = AppContainer.Build(b => b.RegisterInstance(focus).As<IAppFocusInspector>());
        var validation = container.Resolve<IPreviewNotificationsValidation>();

        Assert.True(validation.IsValidToNotify());
        focus.InFocus = false;
        Assert.False(validation.IsValidToNotify());
        focus.InFocus = true;
        // Focus is back at this point, so the false result that follows comes only from the
        // details container being active; IActivate is Caliburn.Micro's activation entry point.
        await ((IActivate)container.Resolve<InAppNotificationDetailsContainerViewModel>()).ActivateAsync();
        Assert.False(validation.IsValidToNotify());
    }
}
