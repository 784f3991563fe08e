/*
 * Attached Mode that passes mouse-wheel input from an element's inner ScrollViewer to the
 * ScrollViewer above it once the inner one can no longer move. Turning Mode on subscribes a
 * PreviewMouseWheel handler. In Both mode the inner viewer first scrolls horizontally while it has
 * room. Vertically, the inner viewer keeps the event while it can scroll in the wheel's direction.
 * Otherwise the event is marked handled and a new MouseWheel event is raised on the enclosing
 * ScrollViewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melranex.UI.Controls.Extensions;

namespace LorbeRel.Application.Common;

public enum ScrollForwardMode
{
    Disabled,
    Vertical,
    Both
}

public static class ScrollForwarder
{
    public static readonly DependencyProperty ModeProperty =
        DependencyProperty.RegisterAttached("Mode", typeof(ScrollForwardMode), typeof(ScrollForwarder),
            new PropertyMetadata(ScrollForwardMode.Disabled, OnModeChanged));

    public static void SetMode(DependencyObject element, ScrollForwardMode value) => element.SetValue(ModeProperty, value);

    public static ScrollForwardMode GetMode(DependencyObject element) => (ScrollForwardMode)element.GetValue(ModeProperty);

    private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not UIElement element)
        {
            return;
        }

        if ((ScrollForwardMode)e.NewValue != ScrollForwardMode.Disabled)
        {
            element.PreviewMouseWheel += OnPreviewMouseWheel;
        }
        else
        {
            element.PreviewMouseWheel -= OnPreviewMouseWheel;
        }
    }

    private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (sender is not DependencyObject depObj)
        {
            return;
        }

        var mode = GetMode(depObj);
        if (mode == ScrollForwardMode.Disabled)
        {
            return;
        }

        var scrollViewer = depObj.FindChild<ScrollViewer>(string.Empty);
        if (scrollViewer is null)
        {
            return;
        }

        bool wheelUp = e.Delta > 0;

        if (mode == ScrollForwardMode.Both && scrollViewer.ScrollableWidth > 0)
        {
            bool atStart = scrollViewer.HorizontalOffset <= 0;
            bool atEnd = scrollViewer.HorizontalOffset >= scrollViewer.ScrollableWidth;

            if ((wheelUp && !atStart) || (!wheelUp && !atEnd))
            {
                e.Handled = true;
                // Delta is positive for wheel-up, so e.g. Delta 120 at offset 300 scrolls to 180,
                // toward the start.
                scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - e.Delta);
                return;
            }
        }

        bool atTop = scrollViewer.VerticalOffset <= 0;
        bool atBottom = scrollViewer.VerticalOffset >= scrollViewer.ScrollableHeight;

        if (scrollViewer.ScrollableHeight > 0 && ((wheelUp && !atTop) || (!wheelUp && !atBottom)))
        {
            // Left unhandled so the inner ScrollViewer scrolls itself as usual.
            return;
        }

        // Searched upward from the inner viewer, so the nearest enclosing ScrollViewer gets the
        // wheel.
        var parentScrollViewer = scrollViewer.FindParent<ScrollViewer>();
        if (parentScrollViewer is null)
        {
            return;
        }

        e.Handled = true;
        // Raised as the bubbling MouseWheel event rather than the preview, with the original
        // sender as Source.
        var newEvent = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = UIElement.MouseWheelEvent,
            Source = sender
        };
        parentScrollViewer.RaiseEvent(newEvent);
    }
}
