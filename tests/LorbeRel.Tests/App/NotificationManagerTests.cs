using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using LorbeRel.Application;
using LorbeRel.Application.Notifications;
using LorbeRel.Application.Services.ToastNotifications;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Models.NotificationCenter.Contracts;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace LorbeRel.Tests.App;

public class NotificationManagerTests
{
    private sealed class Fakes : IToastNotifierAdapter, IDispatcher, IFeatureConfigFacade, ICustomNotificationManager, IDesktopNotificationHelper
    {
        public readonly List<string> Custom = new();
        public bool CanShowToastNotification => true;
        public Task Show(Notification notification) => throw new InvalidOperationException("no action center");
        public Task ClearNotification(string messageId, string? group) => Task.CompletedTask;
        public void Invoke(Action callback, int priority = 9) => callback();
        public Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority = 9) => Task.FromResult(callback());
        public Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority = 9) => callback();
        public bool? InvokeWithResponse(Func<bool?> callback, int priority = 9) => callback();
        public Task InvokeAsync(Func<Task> callback, int priority) => callback();
        public Task InvokeAsync(Func<Task> callback) => callback();
        public Task<bool> IsReferAFriendEnabled() => Task.FromResult(false);
        public Task<bool> UseMsToolkitNotificationToasts() => Task.FromResult(false);
        public Task<bool> IsNewPreviewNotificationsEnabled(System.Threading.CancellationToken cancellationToken) => Task.FromResult(false);
        public void ShowNotification(Notification notification, int dispatcherPriority, InAppNotificationEventType? notificationType) => Custom.Add(notification.MessageId);
        public IEnumerable<string> GetActiveNotificationIds(string groupId) => Custom;
    }

    [Fact]
    public async Task NotificationTheActionCenterFailsToShowGoesToTheAppsOwnToasts()
    {
        var fakes = new Fakes();
        var actionCenter = new ActionCenterNotificationManager(fakes, fakes, fakes, new NotificationInteractedEventsSink(), NullLogger<ActionCenterNotificationManager>.Instance);
        var manager = new NotificationManager(actionCenter, fakes, fakes);
        await manager.OnAfterInit();

        manager.ShowNotification(new Notification { MessageId = "m1" }, 9, InAppNotificationEventType.Connection);
        await Task.Delay(100);

        Assert.Equal(new[] { "m1" }, fakes.Custom);
        Assert.Empty(manager.GetActiveNotificationIds("LorbeRel"));
    }
}
