/*
 * Attached property that, while Isolate is true on a UIElement, marks each MouseLeftButtonDown it
 * receives as handled, so ordinary handlers further up the route are not called.
 */
using System.Windows;
using System.Windows.Input;

namespace LorbeRel.Application.Common;

public static class ClickIsolator
{
    public static readonly DependencyProperty IsolateProperty =
        DependencyProperty.RegisterAttached("Isolate", typeof(bool), typeof(ClickIsolator),
            new PropertyMetadata(false, OnIsolateChanged));

    public static void SetIsolate(DependencyObject element, bool value) => element.SetValue(IsolateProperty, value);
    public static bool GetIsolate(DependencyObject element) => (bool)element.GetValue(IsolateProperty);

    private static void OnIsolateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not UIElement element)
        {
            return;
        }

        // WPF calls this only when the value actually changes, so setting true twice does not
        // subscribe twice; elements that are not UIElements are ignored.
        if ((bool)e.NewValue)
        {
            element.MouseLeftButtonDown += OnMouseLeftButtonDown;
        }
        else
        {
            element.MouseLeftButtonDown -= OnMouseLeftButtonDown;
        }
    }

    private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        e.Handled = true;
    }
}
