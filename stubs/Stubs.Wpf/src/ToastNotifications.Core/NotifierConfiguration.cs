// Stands in for ToastNotifications (not served): the settings a notifier is created with.
using System.Windows.Threading;
using ToastNotifications.Lifetime;
using ToastNotifications.Position;

namespace ToastNotifications.Core
{
    public class NotifierConfiguration
    {
        public Dispatcher Dispatcher { get; set; } = Dispatcher.CurrentDispatcher;

        public DisplayOptions DisplayOptions { get; } = new();

        public WindowPositionProvider PositionProvider { get; set; }

        public TimeAndCountBasedLifetimeSupervisor LifetimeSupervisor { get; set; }
    }
}
