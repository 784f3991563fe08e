using System;

namespace LorbeRel.Core.Models.Notifications
{
    /// <summary>
    /// Raised when the user asks to connect from the app's UI (a button, the tray, a deep link).
    /// </summary>
    public class UiConnectionClickNotification : Event
    {
        public UiConnectionClickNotification()
        {
        }

        public UiConnectionClickNotification(bool isReconnect, DateTime clickedAt)
        {
            IsReconnect = isReconnect;
            ClickedAt = clickedAt;
        }

        public UiConnectionClickNotification(DateTime clickedAt, int attempt)
        {
            ClickedAt = clickedAt;
            Attempt = attempt;
        }

        public bool IsReconnect { get; }

        public DateTime ClickedAt { get; }

        public int Attempt { get; }
    }
}
