/*
 * A templated content control that turns two user actions into one bubbling CloseClicked routed
 * event for a parent to handle: pressing Escape while it has keyboard focus, and pressing the left
 * mouse button on its PART_CloseButton template part.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.NewViews.ToastNotifications.Controls
{
[TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
public class TrayMessageWindow : ContentControl
{
public static readonly RoutedEvent CloseClickedEvent =
    EventManager.RegisterRoutedEvent("CloseClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TrayMessageWindow));

static TrayMessageWindow()
{
    // Points the default style key at this type, so its template comes from a theme style keyed by
    // TrayMessageWindow.
    DefaultStyleKeyProperty.OverrideMetadata(
        typeof(TrayMessageWindow),
        new FrameworkPropertyMetadata(typeof(TrayMessageWindow)));
}

public TrayMessageWindow()
{
    PreviewKeyDown += OnPreviewKeyDown;
}

public event RoutedEventHandler CloseClicked
{
    add => AddHandler(CloseClickedEvent, value);
    remove => RemoveHandler(CloseClickedEvent, value);
}

public override void OnApplyTemplate()
{
    if (GetTemplateChild("PART_CloseButton") is FrameworkElement closeButton)
    {
        // Unsubscribing first stops a reapplied template from attaching the handler twice to the
        // same button.
        closeButton.PreviewMouseLeftButtonDown -= CloseClick;
        closeButton.PreviewMouseLeftButtonDown += CloseClick;
    }

    base.OnApplyTemplate();
}

protected virtual void CloseClick(object sender, RoutedEventArgs e)
{
    RaiseCloseClicked();
}

private void OnPreviewKeyDown(object sender, KeyEventArgs e)
{
    if (e.Key == Key.Escape)
    {
        RaiseCloseClicked();
    }
}

private void RaiseCloseClicked()
{
    RaiseEvent(new RoutedEventArgs(CloseClickedEvent));
}
}
}
