// Stands in for ToastNotifications (not served): the base of a message with its own display part.
using System;

namespace ToastNotifications.Core
{
    public abstract class MessageBase<TDisplayPart> : INotification where TDisplayPart : NotificationDisplayPart
    {
        private TDisplayPart _displayPart;
        private Action<INotification> _closeAction;

        protected MessageBase(string message, MessageOptions options)
        {
            Message = message;
            Options = options ?? new MessageOptions();
        }

        public string Message { get; }

        public MessageOptions Options { get; }

        public NotificationDisplayPart DisplayPart => _displayPart ??= Configure();

        public void Bind(Action<INotification> closeAction)
        {
            _closeAction = closeAction;
            OnShow();
        }

        public void Close()
        {
            var closeAction = _closeAction;
            _closeAction = null;
            if (closeAction != null)
            {
                closeAction(this);
                OnClose();
            }
        }

        protected abstract TDisplayPart CreateDisplayPart();

        protected abstract void UpdateDisplayOptions(TDisplayPart displayPart, MessageOptions options);

        protected virtual void OnShow()
        {
        }

        protected virtual void OnClose()
        {
        }

        private TDisplayPart Configure()
        {
            var displayPart = CreateDisplayPart();
            UpdateDisplayOptions(displayPart, Options);
            return displayPart;
        }
    }
}
