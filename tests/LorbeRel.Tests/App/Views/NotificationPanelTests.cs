/*
 * Follows a file transfer that is accepted and then cancelled on the event bus into the
 * notification panel. A subscribed handler captures each previewed notification. The panel is
 * activated afterwards and must list the transfer with its file name. Closing that entry is
 * expected to empty the notification service as well.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BrareVan.DalroFen.Entities.Sessions;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.InAppNotifications;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Models.Notifications.Other;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class NotificationPanelTests
{
    [Fact]
    public async Task ACancelledTransferArrivesAsANotificationThatIsPreviewedListedAndClosed()
    {
        var (container, _) = MeshnetTests.Build();
        var bus = container.Resolve<IEventFacade>();
        var previews = new List<DalroFenNotification>();
        // The handler is kept in a local and held alive at the end by GC.KeepAlive. This keeps the
        // delegate reachable for the whole test even if the bus does not hold it strongly.
        Func<DalroFenInAppNotificationPreviewRequestedMessage, CancellationToken, Task> preview = (m, _) => { previews.Add(m.Notification); return Task.CompletedTask; };
        bus.Subscribe(preview);
        var id = Guid.NewGuid();

        // All three events share one id, so the change message refers to the transfer just
        // accepted and cancelled.
        await bus.PublishAsync(new DalroFenAcceptFileTransfer(id, "a.txt"));
        await bus.PublishAsync(new DalroFenCancelTransfer(id));
        await bus.PublishAsync(new FileTransferChange(id));
        var panel = container.Resolve<NotificationPanelViewModel>();
        // The panel is activated only after the events, so its list must come from notifications
        // already stored.
        await ((IActivate)panel).ActivateAsync();

        // Exactly one preview is expected, with a cancelled finish status.
        Assert.Equal(TransferFinishStatus.Canceled, Assert.Single(previews).FinishStatus);
        var listed = Assert.IsType<DalroFenNotification>(Assert.Single(panel.NotificationsList));
        Assert.Equal("a.txt", listed.FileName);
        panel.Close(listed);
        Assert.Empty(container.Resolve<IInAppNotificationService>().GetNotifications());
        GC.KeepAlive(preview);
    }
}
