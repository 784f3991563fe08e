// Stands in for Caliburn.Micro.XamlPlatformProvider (Caliburn.Micro's WPF platform part, not served): runs
// Caliburn's UI-thread work on the WPF dispatcher.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    public class XamlPlatformProvider : DefaultPlatformProvider
    {
        private readonly Dispatcher _dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        public override void BeginOnUIThread(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }

        public override void OnUIThread(Action action)
        {
            if (_dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _dispatcher.Invoke(action);
            }
        }

        public override Task OnUIThreadAsync(Func<Task> action)
        {
            return _dispatcher.CheckAccess() ? action() : _dispatcher.InvokeAsync(action).Task.Unwrap();
        }
    }
}
