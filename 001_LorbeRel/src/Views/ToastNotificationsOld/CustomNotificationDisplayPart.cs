/*
 * Derives from the toast library's display part and adds nothing beyond its parameterless
 * constructor.
 */
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld
{
    public class CustomNotificationDisplayPart : NotificationDisplayPart
    {
        public CustomNotificationDisplayPart() : base()
        {
        }
    }
}
