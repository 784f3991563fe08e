/*
 * Preview for notifications that carry custom content, and it hands the show, action, close and
 * ignore moments to that content instead of the base notification. Whether the action button is
 * enabled follows the content, both when the preview is shown and whenever the content raises its
 * change event. A dismissal counts as ignored only when neither the action nor the close button
 * was used first.
 */
using System;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld
{
    public class CustomContentInAppNotificationPreview : InAppNotificationPreview
    {
        /// <summary>
        /// Set by either click method and never cleared, so OnClose reports an ignore only if
        /// neither of them ran.
        /// </summary>
        private bool _actionExecuted;
        public Core.Interfaces.InAppNotifications.Models.ICustomInAppNotificationContent CustomContent { get; private set; }

        public CustomContentInAppNotificationPreview(
            InteractiveInAppNotification interactiveInAppNotification,
            MessageOptions messageOptions,
            IInAppNotificationImageFallbackProvider imageFallbackProvider)
            : base(interactiveInAppNotification, messageOptions, imageFallbackProvider)
        {
            SetCustomContent(interactiveInAppNotification);
        }

        private void SetCustomContent(InteractiveInAppNotification interactiveInAppNotification)
        {
            // Missing custom content makes construction fail with ArgumentNullException.
            CustomContent = interactiveInAppNotification.NotificationData.AppNotification.CustomContent ??
                throw new ArgumentNullException(nameof(CustomContent));
            CustomContent.ActionEnabledChanged += (_, enabled) => ActionEnabled = enabled;
        }

        protected override void OnShow()
        {
            ActionEnabled = CustomContent.ActionEnabled;
            CustomContent.OnShow();
        }

        /// <summary>
        /// Unlike the base method, this does not check ActionAvailable before forwarding the click.
        /// </summary>
        public override void ExecuteAction(Core.Models.InAppNotifications.InAppInteractiveNotificationClickedSource type)
        {
            CustomContent.OnActionClick();
            _actionExecuted = true;
        }

        protected override void OnClose()
        {
            if (!_actionExecuted)
            {
                CustomContent.OnIgnore();
            }
        }

        public virtual void OnCloseClick(Core.Models.InAppNotifications.InAppInteractiveNotificationClickedSource type)
        {
            CustomContent.OnCloseClick();
            _actionExecuted = true;
        }
    }
}
