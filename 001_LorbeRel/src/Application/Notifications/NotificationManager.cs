/*
 * Sends notifications to one of two managers and keeps a fallback between them. The action-center
 * manager is the target from construction. OnAfterInit switches to the custom manager when the
 * desktop helper reports that toast notifications cannot be shown. ShowNotification and
 * GetActiveNotificationIds forward to whichever manager is currently selected. Separately, when
 * the action-center manager raises FailedToShowNotification, that notification is shown again
 * through the custom manager.
 */
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Interfaces.Startup;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Models.NotificationCenter.Contracts;
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorbeRel.Application.Notifications
{
    public class NotificationManager : INotificationManager, IAfterInit
    {
        private readonly IActionCenterNotificationManager _actionCenterNotificationManager;
        private readonly ICustomNotificationManager _customNotificationManager;
        private readonly IDesktopNotificationHelper _desktopNotificationHelper;
        /// <summary>
        /// Holds the current target of forwarded calls. It is not readonly because OnAfterInit
        /// replaces it after construction.
        /// </summary>
        private INotificationManager _notificationManager;

        public NotificationManager(IActionCenterNotificationManager actionCenterNotificationManager,
            ICustomNotificationManager customNotificationManager,
            IDesktopNotificationHelper desktopNotificationHelper)
        {
            _actionCenterNotificationManager = actionCenterNotificationManager;
            // The fallback subscription is made once and stays in place whichever manager
            // OnAfterInit later selects.
            _actionCenterNotificationManager.FailedToShowNotification += OnActionCenterShowNotificationFailed;
            // Until OnAfterInit runs, every forwarded call goes to the action-center manager.
            _notificationManager = actionCenterNotificationManager;
            _customNotificationManager = customNotificationManager;
            _desktopNotificationHelper = desktopNotificationHelper;
        }

        /// <summary>
        /// Runs after startup initialization. The choice is made once here and is not rechecked if
        /// the helper's answer changes later.
        /// </summary>
        public async Task OnAfterInit()
        {
            if (_desktopNotificationHelper.CanShowToastNotification)
            {
                _notificationManager = _actionCenterNotificationManager;
            }
            else
            {
                _notificationManager = _customNotificationManager;
            }

            await Task.CompletedTask;
        }

        public void ShowNotification(Notification notification, int dispatcherPriority, InAppNotificationEventType? notificationType)
        {
            _notificationManager.ShowNotification(notification, dispatcherPriority, notificationType);
        }

        public IEnumerable<string> GetActiveNotificationIds(string groupId)
        {
            return _notificationManager.GetActiveNotificationIds(groupId);
        }



        private void OnActionCenterShowNotificationFailed(object sender, Notification e)
        {
            // The event carries only the notification, so the fallback uses a fixed ContextIdle
            // priority and the Unknown event type instead of the original values.
            _customNotificationManager.ShowNotification(e, (int)System.Windows.Threading.DispatcherPriority.ContextIdle, InAppNotificationEventType.Unknown);
        }
    }
}
