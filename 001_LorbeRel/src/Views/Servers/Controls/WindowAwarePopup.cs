/*
 * A popup that ties itself to its host window while loaded. On Loaded it subscribes to that
 * window's move, resize, mouse-press, wheel and deactivation events and then opens; on Unloaded it
 * removes those handlers and closes. Moving or resizing the window repositions the popup, and
 * these events, like clicks or wheel turns outside the popup, raise OutsideAction for listeners.
 */
using System;
using System.Windows;
using Melranex.UI.Controls.Extensions;

namespace LorbeRel.Views.Servers.Controls;

public class WindowAwarePopup : NonTopmostPopup
{
    protected Window ParentWindow;

    public event EventHandler OutsideAction;

    public WindowAwarePopup()
    {
        Loaded += OnLoaded;
        Unloaded += OnUnload;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        ParentWindow = Window.GetWindow(this) ?? System.Windows.Application.Current.MainWindow;
        // When no window is found, the Loaded handler stays attached, so the next Loaded event
        // tries again.
        if (ParentWindow == null)
        {
            return;
        }
        // Detaching Loaded stops a second Loaded from adding every window handler twice. Removing
        // Unloaded before adding it back likewise leaves exactly one subscription.
        Loaded -= OnLoaded;
        Unloaded -= OnUnload;
        Unloaded += OnUnload;
        ParentWindow.LocationChanged += OnParentWindowLocationChanged;
        ParentWindow.PreviewMouseLeftButtonDown += TryRaiseOutsideAction;
        ParentWindow.PreviewMouseRightButtonDown += TryRaiseOutsideAction;
        ParentWindow.SizeChanged += OnParentWindowLocationChanged;
        ParentWindow.PreviewMouseWheel += TryRaiseOutsideAction;
        ParentWindow.Deactivated += ParentWindowOnDeactivated;
        IsOpen = true;
    }

    private void OnParentWindowLocationChanged(object sender, EventArgs e)
    {
        ResetOffsets();
        RaiseOutsideAction();
    }

    private void ResetOffsets()
    {
        // Setting an offset to the value it already has changes nothing, so each offset is moved
        // by one and then set back. This makes the popup recompute its position against the moved
        // window.
        double offset = HorizontalOffset;
        HorizontalOffset = offset - 1;
        HorizontalOffset = offset;

        offset = VerticalOffset;
        VerticalOffset = offset - 1;
        VerticalOffset = offset;
    }

    private void ParentWindowOnDeactivated(object sender, EventArgs e)
    {
        if (IsOpen)
        {
            RaiseOutsideAction();
        }
    }

    protected virtual void TryRaiseOutsideAction(object sender, RoutedEventArgs e)
    {
        if (IsOpen && !IsMouseOver(e.OriginalSource as FrameworkElement) && !base.IsMouseOver)
        {
            RaiseOutsideAction();
        }
    }

    protected void RaiseOutsideAction()
    {
        OutsideAction?.Invoke(this, EventArgs.Empty);
    }

    private static bool IsMouseOver(FrameworkElement source)
    {
        return source.GetChildOfType<WindowAwarePopup>() != null;
    }

    private void OnUnload(object sender, RoutedEventArgs e)
    {
        if (ParentWindow == null)
        {
            return;
        }
        Unloaded -= OnUnload;
        Loaded += OnLoaded;
        ParentWindow.LocationChanged -= OnParentWindowLocationChanged;
        ParentWindow.PreviewMouseLeftButtonDown -= TryRaiseOutsideAction;
        ParentWindow.PreviewMouseRightButtonDown -= TryRaiseOutsideAction;
        ParentWindow.SizeChanged -= OnParentWindowLocationChanged;
        ParentWindow.PreviewMouseWheel -= TryRaiseOutsideAction;
        ParentWindow.Deactivated -= ParentWindowOnDeactivated;
        IsOpen = false;
    }
}
