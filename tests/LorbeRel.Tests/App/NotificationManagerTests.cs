/*
 * Runs the real app container with one fake registered as Windows' toast notifier, the UI
 * dispatcher and the desktop notification helper. It checks the fallback taken when a toast can't
 * be shown. The notification's title goes out through the tray icon view model's
 * TrayNotificationRequested event, and no notification id is left active for the group.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using LorbeRel.Application;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Models.NotificationCenter.Contracts;
using Xunit;

namespace LorbeRel.Tests.App;

public class NotificationManagerTests
{
    /// <summary>Windows' toasts (here they fail to show) and WPF's dispatcher (here it runs each callback at once).</summary>
    private sealed class Windows : IToastNotifierAdapter, IDispatcher, IDesktopNotificationHelper
    {
        /// <summary>
        /// Reporting that toasts can be shown sends the manager down the toast path, where Show
        /// throws.
        /// </summary>
        public bool CanShowToastNotification => true;
        public Task Show(Notification notification) => throw new InvalidOperationException("no action center");
        public Task ClearNotification(string messageId, string? group) => Task.CompletedTask;
        public void Invoke(Action callback, int priority = 9) => callback();
        public Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority = 9) => Task.FromResult(callback());
        public Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority = 9) => callback();
        public bool? InvokeWithResponse(Func<bool?> callback, int priority = 9) => callback();
        public Task InvokeAsync(Func<Task> callback, int priority) => callback();
        public Task InvokeAsync(Func<Task> callback) => callback();
    }

    [Fact]
    public async Task NotificationTheActionCenterFailsToShowGoesToTheTrayIconsBalloon()
    {
        // AsImplementedInterfaces registers this single instance under all three interfaces.
        // Autofac's last registration wins, so it replaces the container's own services for them.
        using var container = AppContainer.Build(b => b.RegisterInstance(new Windows()).AsImplementedInterfaces());
        var balloons = new List<string>();
        container.Resolve<TrayIconViewModel>().TrayNotificationRequested += (_, e) => balloons.Add(e.Notification.Title);
        var manager = container.Resolve<INotificationManager>();
        // The manager's after-init step runs directly, before any notification is shown.
        await ((IAfterInit)manager).OnAfterInit();

        manager.ShowNotification(new Notification { MessageId = "m1", Title = "Connected" }, 9, InAppNotificationEventType.Connection);
        // ShowNotification isn't awaited. The 100 ms wait gives the failed toast and its fallback
        // time to finish before the asserts.
        await Task.Delay(100);

        Assert.Equal(new[] { "Connected" }, balloons);
        // An empty list for the "LorbeRel" group shows the failed toast left no active id behind.
        Assert.Empty(manager.GetActiveNotificationIds("LorbeRel"));
    }
}
