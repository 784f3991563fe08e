namespace LorbeRel.Views.ToastNotifications
{
    using global::ToastNotifications.Core;

    /// <summary>
    /// Custom notification display part.
    /// </summary>
    public class CustomNotificationDisplayPart : NotificationDisplayPart
    {
        /// <summary>
        /// No InitializeComponent call here, so this constructor itself loads no markup content.
        /// </summary>
        public CustomNotificationDisplayPart()
        {
        }
    }
}
