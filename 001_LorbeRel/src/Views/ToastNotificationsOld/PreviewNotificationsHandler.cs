/*
 * Decides when in-app notification previews appear as toasts, and keeps a queue of those that
 * could not be shown yet. Preview requests, and notifications still in the ToShow state at
 * startup, go through HandleNotification. It drops a notification while the notifications list
 * tray is open, and shows it when the app is focused or active, the main view is up, and neither
 * overlay nor details view is active; otherwise it queues it. When focus returns to the main view,
 * the queue is drained in order under a lock, while losing focus or hiding the shell clears every
 * shown toast. A clear message with a tag also removes queued entries whose MessageId matches that
 * tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using BrareVan.Communication.InProcess;
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Application.ViewModels.Shell.Messages;
using LorbeRel.Core.Concurrency;
using LorbeRel.Core.Errors;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.InAppNotifications;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Models.Notifications.Other;
using LorbeRel.Core.Models.Notifications.InAppNotifications;
using LorbeRel.Shared;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld
{
    public class PreviewNotificationsHandler
    {
        /// <summary>
        /// Taken only in the focus-change handler, around the queue drain.
        /// </summary>
        private readonly AsyncLock _lock = new AsyncLock();
        private readonly IEventFacade _eventFacade;
        private readonly ICrashReporting _crashReporting;
        private readonly IShellViewModel _shellViewModel;
        private readonly MessageOptions _defaultMessageOptions;
        private readonly IInAppNotificationService _appNotificationService;
        private readonly IToastNotifier _notifier;
        private readonly IAppFocusInspector _appFocusInspector;
        private readonly MainScreenTabViewModel _mainScreenTabViewModel;
        private readonly InAppNotificationDetailsContainerViewModel _inAppNotificationDetailsContainerViewModel;
        private readonly ILogger<PreviewNotificationsHandler> _logger;
        /// <summary>
        /// Notifications that could not be shown yet, oldest first. It is not readonly because the
        /// tag-clear handler replaces it with a filtered copy.
        /// </summary>
        private Queue<InAppNotificationData> _notificationPreviewQueue = new Queue<InAppNotificationData>();

        public PreviewNotificationsHandler(
            IEventFacade eventFacade,
            ICrashReporting crashReporting,
            IShellViewModel shellViewModel,
            IInAppNotificationService appNotificationService,
            InAppNotificationDetailsContainerViewModel inAppNotificationDetailsContainerViewModel,
            IToastNotifier notifier,
            IAppFocusInspector appFocusInspector,
            MainScreenTabViewModel mainScreenTabViewModel,
            ILogger<PreviewNotificationsHandler> logger)
        {
            _eventFacade = eventFacade;
            _crashReporting = crashReporting;
            _shellViewModel = shellViewModel;
            _appNotificationService = appNotificationService;
            _inAppNotificationDetailsContainerViewModel = inAppNotificationDetailsContainerViewModel;
            _notifier = notifier;
            _appFocusInspector = appFocusInspector;
            _mainScreenTabViewModel = mainScreenTabViewModel;
            _defaultMessageOptions = CreateDefaultMessageOptions();
            _logger = logger;
        }

        /// <summary>
        /// Shows or queues each notification the service still reports as ToShow, one after
        /// another.
        /// </summary>
        public Task OnAfterStartup()
        {
            return ProcessNewNotifications();
        }

        public async Task Handle(InAppNotificationPreviewRequestedMessage message, CancellationToken ct)
        {
            await HandleNotification(message.NotificationData);
        }

        public async Task Handle(DalroFenInAppNotificationPreviewRequestedMessage message, CancellationToken ct)
        {
            await HandleNotification(message.Notification);
        }

        public async Task Handle(InAppNotificationPreviewClearMessage message, CancellationToken ct)
        {
            // A null or blank tag clears all shown toasts but leaves the queue as it is.
            if (message.Tag.IsNullOrWhiteSpace())
            {
                _logger.LogInformation("Clearing all preview messages.");
                await _notifier.ClearAll();
            }
            else
            {
                _logger.LogInformation("Clearing specific preview message {tag}", message.Tag);
                _logger.LogInformation("Specific preview message {tag)} found.", _notificationPreviewQueue.Where(x => x.MessageId == message.Tag));
                // Queue has no remove, so it is rebuilt from the entries whose MessageId differs
                // from the tag, keeping their order; for example queue A,B,A with tag A becomes B.
                _notificationPreviewQueue = new Queue<InAppNotificationData>(_notificationPreviewQueue.Where(x => x.MessageId != message.Tag));
                await _notifier.ClearMessage(message.Tag);
                _logger.LogInformation("Clearing specific preview message remaining messages {notificationPreviewQueue}", string.Join(", ", _notificationPreviewQueue.Select(x => x.MessageId)));
            }
        }

        public async Task Handle(ApplicationFocusChangedMessage message, CancellationToken ct)
        {
            // All three must hold: an active item, the main view active, and the window focused.
            // Otherwise every shown toast is cleared, while queued entries stay for the next
            // focus.
            if (message.ActiveItem is not null && _shellViewModel.IsMainViewActive() && message.IsFocused)
            {
                using (await _lock.LockAsync(default))
                {
                    await ProcessNotificationQueue();
                }
            }
            else
            {
                await _notifier.ClearAll();
            }
        }

        public async Task Handle(ShellWindowHiddenMessage message, CancellationToken ct)
        {
            await _notifier.ClearAll();
        }

        private async Task HandleNotification(InAppNotificationData notificationData)
        {
            // While the tray is open the notification is neither shown nor queued.
            if (IsNotificationsListOpen())
            {
                return;
            }

            var result = await ProcessInAppNotification(notificationData);
            // Only a false result queues; true means the notifier accepted the toast.
            if (result is false)
            {
                _notificationPreviewQueue.Enqueue(notificationData);
            }
        }

        private async Task ProcessNewNotifications()
        {
            // Where is lazy, so the service's list is filtered while the loop runs over it.
            var notificationsToShow = _appNotificationService.GetNotifications().Where(x => x.State == InAppNotificationState.ToShow);

            foreach (var notification in notificationsToShow)
            {
                await HandleNotification(notification);
            }
        }

        private async Task<bool> ProcessInAppNotification(InAppNotificationData inAppNotificationData)
        {
            // When CanNotify fails nothing is shown, and false tells HandleNotification to queue
            // the notification.
            if (CanNotify(_shellViewModel.IsMainViewActive()))
            {
                // DalroFen notifications go to their own notifier method and are not wrapped in
                // InteractiveInAppNotification.
                if (inAppNotificationData is DalroFenNotification dalroFenNotification)
                {
                    return await ShowDalroFenNotification(dalroFenNotification, _defaultMessageOptions);
                }
                return await ShowNotification(new InteractiveInAppNotification(_eventFacade, inAppNotificationData), _defaultMessageOptions);
            }
            return false;
        }

        private async Task ProcessNotificationQueue()
        {
            if (CanNotify(_shellViewModel.IsMainViewActive()) is false)
            {
                return;
            }

            var wasSuccess = true;
            // Items are peeked and only dequeued after a successful show, so the first failure or
            // exception stops the loop with that item still at the head. For example, with queue
            // A,B,C where B fails, A is shown and removed while B and C stay.
            while (wasSuccess)
            {
                try
                {
                    if (_notificationPreviewQueue.Count > 0)
                    {
                        var notification = _notificationPreviewQueue.Peek();
                        wasSuccess = await ProcessInAppNotification(notification);
                        if (wasSuccess is false)
                        {
                            break;
                        }

                        _notificationPreviewQueue.Dequeue();
                    }
                    else
                    {
                        wasSuccess = false;
                    }
                }
                catch
                {
                    wasSuccess = false;
                }
            };
        }

        private bool CanNotify(bool isCorrectView)
        {
            // True only when the app is focused or active, the caller's view flag is true, the
            // shell shows no overlay, and the details container is inactive.
            return (_appFocusInspector.IsApplicationInFocus() || _appFocusInspector.IsApplicationActive()) && isCorrectView
                && _shellViewModel.ShowOverlayColor == false && _inAppNotificationDetailsContainerViewModel.IsActive == false;
        }

        private bool IsNotificationsListOpen()
        {
            return _mainScreenTabViewModel.NotificationListTrayShown;
        }

        private async Task<bool> ShowNotification(InteractiveInAppNotification interactiveInAppNotification, MessageOptions? opts = null)
        {
            try
            {
                _logger.LogInformation("Showing message: {id}", interactiveInAppNotification.NotificationData.MessageId);
                await _notifier.ShowAppNotificationMessage(interactiveInAppNotification, opts);
                // The notification's age comes from converting Created to UTC before subtracting
                // it from UtcNow, so one created 30 seconds earlier reports about 30 seconds. The
                // source passed is always Click here.
                _eventFacade.PublishAndForget(new InAppNotificationShown(interactiveInAppNotification.NotificationData, InAppInteractiveNotificationClickedSource.Click,
                    DateTime.UtcNow - interactiveInAppNotification.NotificationData.Created.ToUniversalTime()));
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to show in app notification preview.");
                _crashReporting.SendException(new LorbeRelNotificationException("Failed to show in app notification preview.", e), true, true);
                return false;
            }
        }

        private async Task<bool> ShowDalroFenNotification(DalroFenNotification dalroFenNotification, MessageOptions? opts = null)
        {
            try
            {
                _logger.LogInformation("Showing DalroFen in app notification: {id}", dalroFenNotification.MessageId);
                // Unlike ShowNotification, no InAppNotificationShown event is published for this
                // kind.
                await _notifier.ShowDalroFenAppNotificationMessage(dalroFenNotification, opts);
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to show dalrofen in app notification preview.");
                _crashReporting.SendException(new LorbeRelNotificationException("Failed to show dalrofen in app notification preview.", e), true, true);
                return false;
            }
        }

        private MessageOptions CreateDefaultMessageOptions()
        {
            try
            {
                // UnfreezeOnMouseLeave is the only option set, and this one instance is passed to
                // every preview this handler shows.
                return new MessageOptions
                {
                    UnfreezeOnMouseLeave = true
                };
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to initialize default message options.");
                _crashReporting.SendException(new LorbeRelNotificationException("Failed to initialize default message options.", e), true, true);
                return null;
            }
        }
    }
}
