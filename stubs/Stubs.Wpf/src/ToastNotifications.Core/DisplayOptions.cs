// Stands in for ToastNotifications (not served): how the notifier window is shown.
namespace ToastNotifications.Core
{
    public class DisplayOptions
    {
        public bool TopMost { get; set; } = true;

        public double Width { get; set; } = 250;
    }
}
