// Stands in for ToastNotifications (not served): per-message options.
namespace ToastNotifications.Core
{
    public class MessageOptions
    {
        public bool? FreezeOnMouseEnter { get; set; }

        public bool? UnfreezeOnMouseLeave { get; set; }

        public object Tag { get; set; }
    }
}
