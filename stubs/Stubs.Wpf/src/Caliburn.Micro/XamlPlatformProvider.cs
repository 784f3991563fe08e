// Stands in for Caliburn.Micro.XamlPlatformProvider (Caliburn.Micro's WPF platform part, not served): runs
// Caliburn's UI-thread work on the WPF dispatcher and closes a screen's window (with its dialog result).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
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

        public override Func<CancellationToken, Task> GetViewCloseAction(object viewModel, ICollection<object> views, bool? dialogResult)
        {
            if (viewModel is IChild { Parent: IConductor conductor })
            {
                return token => conductor.CloseItemAsync(viewModel, token);
            }

            // Caliburn.Micro calls the view's own Close method or sets its IsOpen property, while
            // this stub closes only the window holding the first view that has one, and does
            // nothing when no view lies in a window.
            return token =>
            {
                var window = views.OfType<DependencyObject>().Select(v => v as Window ?? Window.GetWindow(v)).FirstOrDefault(w => w != null);
                if (window != null)
                {
                    if (dialogResult != null && ComponentDispatcher.IsThreadModal)
                    {
                        window.DialogResult = dialogResult;
                    }
                    else
                    {
                        window.Close();
                    }
                }

                return Task.CompletedTask;
            };
        }
    }
}
