/*
 * Gives a FrameworkElement keyboard focus each time it becomes visible while FocusWhenVisible is
 * true. When the element is hidden while focus is inside it, focus moves to the first element of
 * the enclosing Modal, or to the next element when there is no Modal or that move fails.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using BrareVan.UI.Aurora.Controls.Controls.Layout;
using BrareVan.UI.Aurora.Controls.Extensions;

namespace LorbeRel.Application.Behaviors;

public static class ModalFocusBehavior
{
    public static readonly DependencyProperty FocusWhenVisibleProperty = DependencyProperty.RegisterAttached("FocusWhenVisible",
        typeof(bool),
        typeof(ModalFocusBehavior),
        new PropertyMetadata(false, OnFocusWhenVisibleChanged));

    public static bool GetFocusWhenVisible(DependencyObject dependencyObject)
    {
        return (bool)dependencyObject.GetValue(FocusWhenVisibleProperty);
    }

    public static void SetFocusWhenVisible(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(FocusWhenVisibleProperty, value);
    }

    private static void OnFocusWhenVisibleChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs e)
    {
        if (dependencyObject is not FrameworkElement element)
        {
            return;
        }

        // Unsubscribing before subscribing keeps a repeated true from adding a second handler.
        element.IsVisibleChanged -= OnIsVisibleChanged;

        if ((bool)e.NewValue)
        {
            element.IsVisibleChanged += OnIsVisibleChanged;
        }
    }

    private static void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var element = (FrameworkElement)sender;

        if (!(bool)e.NewValue)
        {
            ReleaseFocus(element);
            return;
        }

        // Showing an element that is not loaded yet does not take focus.
        if (!element.IsLoaded)
        {
            return;
        }

        // Queued at Input priority so that pending layout and render finish first; Focus checks
        // IsVisible again because the element may be hidden by the time it runs.
        element.Dispatcher.BeginInvoke(DispatcherPriority.Input, () => Focus(element));
    }

    private static void Focus(FrameworkElement element)
    {
        if (element.IsVisible)
        {
            element.Focus();
        }
    }

    private static void ReleaseFocus(FrameworkElement element)
    {
        // Focus held outside this element is never moved.
        if (!element.IsKeyboardFocusWithin)
        {
            return;
        }

        var modal = element.FindParent<Modal>();
        // MoveFocus returns false when nothing in the Modal can take focus, which triggers the
        // fallback from the element itself.
        if (modal is null || !modal.MoveFocus(new(FocusNavigationDirection.First)))
        {
            element.MoveFocus(new(FocusNavigationDirection.Next));
        }
    }
}
