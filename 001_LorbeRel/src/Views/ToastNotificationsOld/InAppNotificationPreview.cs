/*
 * Bindable model for one in-app notification toast, built from an InteractiveInAppNotification.
 * The constructor lets the fallback provider fix a missing icon, then copies title, body, icon,
 * SVG flag and action text, and decides whether an action button applies. Every property setter
 * raises PropertyChanged, so the display part made by CreateDisplayPart can bind to these values.
 * ExecuteAction and ChangeStateToShown pass user outcomes back to the wrapped notification, while
 * OnShow and OnClose are empty hooks that subclasses override.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Application.ViewModels.Shell;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Microsoft.Extensions.Logging;
using BrareVan.Communication.InProcess;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Models.Notifications.InAppNotifications;
using LorbeRel.Core.Models.Notifications.Other;
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.Shell.Messages;
using System.Linq;
using LorbeRel.Core;
using LorbeRel.Shared;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld
{
    public class InAppNotificationPreview : MessageBase<InAppNotificationPreviewDisplayPart>, INotifyPropertyChanged
    {
        private string _image;
        private bool _isImageSvg;
        private string _title;
        private string _message;
        /// <summary>
        /// Starts true, so the close button is shown unless ShowExit is set to false; nothing in
        /// this class does that.
        /// </summary>
        private bool _showExit = true;
        private bool _actionAvailable;
        private bool _actionEnabled;
        private string _actionButtonText;
        /// <summary>
        /// Kept so ExecuteAction and ChangeStateToShown can report back to the same notification
        /// the preview was built from.
        /// </summary>
        private readonly InteractiveInAppNotification _interactiveInAppNotification;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Left empty, so the MessageOptions given to the base do not change the display part here.
        /// </summary>
        protected override void UpdateDisplayOptions(InAppNotificationPreviewDisplayPart displayPart, MessageOptions options)
        {
        }

        protected override InAppNotificationPreviewDisplayPart CreateDisplayPart()
        {
            // Passing this gives the display part the preview whose properties it binds to.
            return new InAppNotificationPreviewDisplayPart(this);
        }

        public InAppNotificationPreview(
            InteractiveInAppNotification interactiveInAppNotification,
            MessageOptions messageOptions,
            IInAppNotificationImageFallbackProvider imageFallbackProvider) : base(interactiveInAppNotification.Body, messageOptions)
        {
            // Called before Image and IsImageSvg are read from the same NotificationData, so any
            // replacement the provider makes there is what gets copied below.
            imageFallbackProvider.ReplaceIconWithFallbackIfMissing(interactiveInAppNotification.NotificationData);
            Title = interactiveInAppNotification.Title;
            Message = interactiveInAppNotification.Body;
            Image = interactiveInAppNotification.NotificationData.AppNotification.Icon;
            IsImageSvg = interactiveInAppNotification.NotificationData.AppNotification.IsImageSvg;
            ActionButtonText = interactiveInAppNotification.ActionText;
            _interactiveInAppNotification = interactiveInAppNotification;
            // Enabled by default; a subclass can change it later, as the custom-content preview
            // does when shown.
            ActionEnabled = true;
            SetAction(interactiveInAppNotification);
        }

        /// <summary>
        /// Without any actions the click does nothing. The returned task is passed to SafeIgnore
        /// instead of being awaited, so this method returns without waiting for the action.
        /// </summary>
        public virtual void ExecuteAction(Core.Models.InAppNotifications.InAppInteractiveNotificationClickedSource type)
        {
            if (ActionAvailable)
            {
                _interactiveInAppNotification.ExecuteNotificationAction(type).SafeIgnore();
            }
        }

        /// <summary>
        /// Runs the notification's close action first without awaiting it, then awaits the change
        /// of its state to Shown.
        /// </summary>
        public async Task ChangeStateToShown()
        {
            _interactiveInAppNotification.ExecuteNotificationCloseAction();
            await _interactiveInAppNotification.ChangeNotificationState(Core.Models.InAppNotifications.InAppNotificationState.Shown);
        }

        protected override void OnShow()
        {
        }

        protected override void OnClose()
        {
        }

        public string Image
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged();
            }
        }

        public bool IsImageSvg
        {
            get => _isImageSvg;
            set
            {
                _isImageSvg = value;
                OnPropertyChanged();
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                OnPropertyChanged();
            }
        }

        public bool ShowExit
        {
            get => _showExit;
            set
            {
                _showExit = value;
                OnPropertyChanged();
            }
        }

        public bool ActionAvailable
        {
            get => _actionAvailable;
            set
            {
                _actionAvailable = value;
                OnPropertyChanged();
            }
        }

        public string ActionButtonText
        {
            get => _actionButtonText;
            set
            {
                _actionButtonText = value;
                OnPropertyChanged();
            }
        }

        public bool ActionEnabled
        {
            get => _actionEnabled;
            set
            {
                _actionEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter calls this with no
        /// arguments; the event is raised even when the new value equals the old one.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetAction(InteractiveInAppNotification notification)
        {
            // A null Actions list gives null > 0, which is false; for example two actions give
            // true and an empty list gives false.
            ActionAvailable = notification.NotificationData.AppNotification.Actions?.Count() > 0;
        }
    }
}
