// Stands in for Caliburn.Micro.WindowManager (Caliburn.Micro's WPF platform part, not served): locates the
// view of a view model, binds it, wraps it in a window where needed (showing a popup view's content), activates the model and shows it.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class WindowManager : IWindowManager
    {
        public async Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            var window = await CreateWindowAsync(rootModel, true, context, settings);
            window.Owner ??= GetActiveWindow(window);

            return window.ShowDialog();
        }

        public async Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            var window = await CreateWindowAsync(rootModel, false, context, settings);
            if (Application.Current != null && Application.Current.MainWindow == null)
            {
                Application.Current.MainWindow = window;
            }

            window.Show();
        }

        /// <summary>
        /// This stub ignores settings, while Caliburn.Micro's own manager copies each entry onto
        /// the window's matching property.
        /// </summary>
        protected virtual async Task<Window> CreateWindowAsync(object rootModel, bool isDialog, object context = null, IDictionary<string, object> settings = null)
        {
            var view = ViewLocator.LocateForModel(rootModel, null, context);
            if (view is ContentControl { Content: Popup popup })
            {
                // A view that keeps its content in a popup shows that content in its window.
                var content = popup.Child;
                popup.Child = null;
                ((ContentControl)view).Content = content;
            }

            var window = view as Window ?? new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
            ViewModelBinder.Bind(rootModel, window, context);

            if (rootModel is IHaveDisplayName && BindingOperations.GetBinding(window, Window.TitleProperty) == null)
            {
                window.SetBinding(Window.TitleProperty, new Binding(nameof(IHaveDisplayName.DisplayName)) { Mode = BindingMode.OneWay });
            }

            if (rootModel is IActivate activate)
            {
                await activate.ActivateAsync(CancellationToken.None);
            }

            if (rootModel is IDeactivate deactivate)
            {
                // Only Closed is wired here. Caliburn.Micro's window conductor also asks an
                // IGuardClose model on Closing, but this stub never lets the model refuse the
                // close.
                window.Closed += async (s, e) => await deactivate.DeactivateAsync(true, CancellationToken.None);
            }

            return window;
        }

        private static Window GetActiveWindow(Window window)
        {
            if (Application.Current == null)
            {
                return null;
            }

            foreach (Window candidate in Application.Current.Windows)
            {
                if (candidate != window && candidate.IsActive)
                {
                    return candidate;
                }
            }

            return Application.Current.MainWindow != window ? Application.Current.MainWindow : null;
        }
    }
}
