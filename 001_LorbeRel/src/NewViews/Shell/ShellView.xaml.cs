/*
 * Code-behind for the main shell window. It sets up borderless chrome with snapping, clears
 * keyboard focus on mouse clicks, marks as handled a hit-test message whose lParam overflows 32
 * bits, and reapplies the window style after maximizing. Once loaded, it wires window activation
 * to the ShellViewModel's foreground flag and answers the view model's ShowViewRequested by
 * restoring and activating the window.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using LorbeRel.Application.Core.ViewModels.Shell;
using LorbeRelControls.Windows;

namespace LorbeRel.NewViews.Shell
{
    public partial class ShellView
    {
        public ShellView()
        {
            InitializeComponent();
            MouseDown += (s, e) => Keyboard.ClearFocus();

            // Wiring waits for Loaded because it needs DataContext as a ShellViewModel, and
            // HookEvents unsubscribes itself so it runs only once.
            Loaded += HookEvents;
            ChildWindowPlacementTracker.StartAdjustingPlacementToCenter(this);

            StateChanged += (s, e) =>
            {
                FixMaximizedWindowSize();
            };

            // Enables aero snapping
            try
            {
                // CaptionHeight 0 leaves no built-in caption area for dragging.
                var windowChrome = new System.Windows.Shell.WindowChrome { CaptionHeight = 0 };
                System.Windows.Shell.WindowChrome.SetWindowChrome(this, windowChrome);
            }
            catch
            {
                WindowStyle = WindowStyle.None; // Required for Windows 7 and lower
            }
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The HWND source exists only from this point, so the hook is added here rather than
            // in the constructor.
            var source = (HwndSource)PresentationSource.FromVisual(this);
            source.AddHook(HookProc);
        }

        [SuppressMessage("CodeQuality", "IDE0060:Remove unused parameter", Justification = "Default delegate parameters")]
        private nint HookProc(nint hwnd, int msg, nint wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_NCHITTEST = 0x0084;

            if (msg == WM_NCHITTEST)
            {
                try
                {
                    // The result is discarded; the call only tests whether lParam fits in 32 bits.
                    lParam.ToInt32();
                }
                catch (System.OverflowException)
                {
                    handled = true; // This solves a 4k monitor bug where lParam cannot be cast to an int (see https://stackoverflow.com/questions/31143246/wm-dpichanged-overflowexception-when-casting-lparam/)
                }
            }

            // Returning zero with handled left false lets normal message processing continue.
            return IntPtr.Zero;
        }

        private void HookEvents(object sender, RoutedEventArgs e)
        {
            // A DataContext that is not a ShellViewModel makes this cast throw.
            var viewModel = (ShellViewModel)DataContext;
            Activated += (s, e) => SetViewModelForeground(viewModel, true);
            Deactivated += (s, e) => SetViewModelForeground(viewModel, false);
            viewModel.ShowViewRequested += (s, e) => ShowActiveWindow();
            Loaded -= HookEvents;
        }

        private static void SetViewModelForeground(ShellViewModel viewModel, bool value)
        {
            viewModel.IsInForeground = value;
        }

        // Ensure window is shown without flickering
        private void ShowActiveWindow()
        {
            Show();
            // A minimized window is restored before it is activated.
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }
            FixMaximizedWindowSize();
            Activate();
            // Switching Topmost on and straight off raises the window above others without leaving
            // it always on top.
            Topmost = true;  // https://stackoverflow.com/questions/257587/bring-a-window-to-the-front-in-wpf
            Topmost = false;
            Focus();
        }

        /*
         * This hacks the maximized window borders to maintain proper size. Made private due to
         * being directly reliant on ShellView and may interfere with usage outside of ShellView.
         */
        private void FixMaximizedWindowSize()
        {
            // Only a maximized window is touched; passing through SingleBorderWindow and back
            // makes WPF reapply the style, which ends at None.
            if (WindowState != WindowState.Maximized)
            {
                return;
            }

            WindowStyle = WindowStyle.SingleBorderWindow;
            WindowStyle = WindowStyle.None;
        }
    }
}
