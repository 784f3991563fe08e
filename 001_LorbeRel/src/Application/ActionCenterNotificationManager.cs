/*
 * Shows and removes desktop toasts through IToastNotifierAdapter and reports how each show went.
 * ShowNotification starts ShowNotificationAsync without its caller waiting, and that method hands
 * ShowNotificationLogic to the dispatcher. That logic awaits the adapter, then either tells the
 * interaction sink or logs and raises FailedToShowNotification. Removal goes straight to the
 * adapter. Active notification ids come from the toolkit's Action Center history, filtered by
 * group, and only while the feature config enables toolkit toasts.
 */
using Microsoft.Extensions.Logging;
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Models.NotificationCenter.Contracts;
using LorbeRel.Application.Services.ToastNotifications;
using Toolkit = Microsoft.Toolkit.Uwp.Notifications;

namespace LorbeRel.Application
{
    public class ActionCenterNotificationManager : IActionCenterNotificationManager
    {
        private readonly ILogger<ActionCenterNotificationManager> _logger;
        private readonly IToastNotifierAdapter _toastNotifier;

        private readonly IDispatcher _dispatcher;
        private readonly IFeatureConfigFacade _featureConfigFacade;
        private readonly NotificationInteractedEventsSink _notificationInteractedEventsSink;

        public ActionCenterNotificationManager(IToastNotifierAdapter toastNotifier,
            IDispatcher dispatcher,
            IFeatureConfigFacade featureConfigFacade,
            NotificationInteractedEventsSink notificationInteractedEventsSink,
            ILogger<ActionCenterNotificationManager> logger)
        {
            _toastNotifier = toastNotifier;
            _dispatcher = dispatcher;
            _featureConfigFacade = featureConfigFacade;
            _notificationInteractedEventsSink = notificationInteractedEventsSink;
            _logger = logger;
        }

        /// <summary>
        /// Raised with the notification whose show threw; handlers run inside
        /// ShowNotificationLogic, so they run in whatever context the dispatcher gave it.
        /// </summary>
        public event EventHandler<Notification>? FailedToShowNotification;

        /// <summary>
        /// The method is async void, so no caller can observe its task and this catch is the last
        /// place an exception is seen. ShowNotificationLogic already catches its own failures, so
        /// what lands here comes from outside it, such as the dispatcher call.
        /// </summary>
        public async void ShowNotification(Notification notification, int priority)
        {
            try
            {
                await ShowNotificationAsync(notification, priority);
            } 
            catch (Exception ex)
            {
                {
                    _logger.LogError(ex, "An error occurred while attempting to show the notification with ID '{Id}' and title '{Title}'", notification.MessageId, notification.Title);
                }
            }
        }

        public async Task ShowNotificationAsync(Notification notification, int priority) => 
            await _dispatcher.InvokeAsync(() => ShowNotificationLogic(notification));

        /// <summary>
        /// The adapter clears only when toolkit toasts are enabled, and it turns a null group into
        /// "LorbeRel", the group toasts are shown under.
        /// </summary>
        public void RemoveNotification(string messageId, string? group)
        {
            _toastNotifier.ClearNotification(messageId, group);
        }

        private async Task ShowNotificationLogic(Notification notification)
        {
            try
            {
                await _toastNotifier.Show(notification);
                // Reached only if Show did not throw; when toolkit toasts are disabled the adapter
                // returns without showing anything, and the sink is still told.
                _notificationInteractedEventsSink.NotifyAllNotificationShowed(notification);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ActionCenterNotificationManager: Failed to show notification");
                FailedToShowNotification?.Invoke(this, notification);
            }
        }

        // NotificationManager calls it through INotificationManager.
        void INotificationManager.ShowNotification(Notification notification, int dispatcherPriority, InAppNotificationEventType? notificationType)
            => ShowNotification(notification, dispatcherPriority);

        /// <summary>
        /// Blocks the calling thread until the async lookup completes, to fit the synchronous
        /// interface.
        /// </summary>
        IEnumerable<string> INotificationManager.GetActiveNotificationIds(string groupId) => GetActiveNotificationIds(groupId).GetAwaiter().GetResult();

        public async Task<string[]> GetActiveNotificationIds(string groupId)
        {
            try
            {
                if (await _featureConfigFacade.UseMsToolkitNotificationToasts())
                {
                    // Tags hold message ids because the adapter sets Tag from MessageId, so this
                    // yields ids; e.g. two toasts in groupId with tags "a" and "b" give ["a",
                    // "b"].
                    return Toolkit.ToastNotificationManagerCompat.History.GetHistory()
                        .Where(item => item.Group == groupId)
                        .Select(item => item.Tag)
                        .ToArray();
                }
                return [];
            }
            catch (Exception e)
            {
                _logger.LogError(e, "ActionCenterNotificationManager: Failed to get action center history");
                return [];
            }
        }
    }
}
