/*
 * Event for a failed split tunneling enable, carrying the SplitTunnelingError category and a
 * free-text message, both fixed by the constructor.
 */
using LorbeRel.Core.SplitTunneling;

namespace LorbeRel.Core.Models.Notifications.Settings
{
    public class SplitTunnelingFailedToEnableNotification : Event
    {
        public SplitTunnelingFailedToEnableNotification(SplitTunnelingError error, string message)
        {
            Error = error;
            Message = message;
        }

        public SplitTunnelingError Error { get; private set; }

        public string Message { get; private set; }
    }
}
