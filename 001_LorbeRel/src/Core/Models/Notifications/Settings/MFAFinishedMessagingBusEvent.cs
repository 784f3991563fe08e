namespace LorbeRel.Core.Models.Notifications.Settings;

/// <summary>
/// Raised on the messaging bus when the multi-factor set-up finished in the browser.
/// </summary>
public class MFAFinishedMessagingBusEvent : Event
{
}
