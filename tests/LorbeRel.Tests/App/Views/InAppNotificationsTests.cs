using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Views.InAppNotifications.PreviewNotifications;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class InAppNotificationsTests
{
    private sealed class Events : IEventFacade
    {
        public List<object> Published { get; } = new();
        public Task Publish<T>(T message, CancellationToken token = default) where T : IEvent => PublishAsync(message, token);
        public Task PublishOnUIThreadAsync<T>(T message, CancellationToken token = default) where T : IUiEvent => PublishAsync(message, token);
        public Task PublishAsync<T>(T @event, CancellationToken token = default) where T : IBaseEvent { Published.Add(@event!); return Task.CompletedTask; }
        public Task PublishAfter<T, C>(Func<T, bool> condition, C continuation) where T : IBaseEvent where C : IBaseEvent => Task.CompletedTask;
        public void Subscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler) where TNotification : class, IBaseEvent { }
        public void Unsubscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler) where TNotification : class, IBaseEvent { }
    }

    [Fact]
    public async Task AnIncomingFileIsAcceptedAndSeveralFilesAreReviewed()
    {
        var events = new Events();
        var id = Guid.NewGuid();

        await new DalroFenInAppNotificationPending(events, new DalroFenNotification { TransferId = id, FileId = "1", FileName = "a.txt" }).AcceptOrReviewTransfer(false);
        await new DalroFenInAppNotificationPending(events, new DalroFenNotification { TransferId = id }).AcceptOrReviewTransfer(false);

        Assert.Equal(id, Assert.IsType<DalroFenAcceptFileTransfer>(events.Published[0]).TransferId);
        Assert.IsType<DalroFenShowFileTransferHistory>(events.Published[1]);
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
