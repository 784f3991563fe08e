/*
 * A templated toast container that raises one bubbling CloseClicked routed event in two cases:
 * when the template's PART_CloseButton is pressed, or when Escape is pressed while focus is inside
 * the control. Listeners subscribe to CloseClicked and decide what closing means. The close button
 * hookup happens in OnApplyTemplate. The Escape handling is wired in the constructor. Both paths
 * meet in RaiseCloseClicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.ToastNotificationsOld.Controls;

/// <summary>
/// Tells templates and tooling that a part with this name is expected. OnApplyTemplate accepts any
/// FrameworkElement under this name, not only a Button.
/// </summary>
[TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
public class TrayMessageWindow : ContentControl
{
    /// <summary>
    /// The event bubbles, so an ancestor can handle CloseClicked from any TrayMessageWindow inside
    /// it.
    /// </summary>
    public static readonly RoutedEvent CloseClickedEvent = EventManager.RegisterRoutedEvent(
        "CloseClicked",
        RoutingStrategy.Bubble,
        typeof(RoutedEventHandler),
        typeof(TrayMessageWindow));

    static TrayMessageWindow()
    {
        // Makes the control look up the default style keyed to its own type rather than inheriting
        // ContentControl's style.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TrayMessageWindow), new FrameworkPropertyMetadata(typeof(TrayMessageWindow)));
    }

    public TrayMessageWindow()
    {
        PreviewKeyDown += OnPreviewKeyDown;
    }

    /// <summary>
    ///   Raised when the close event on the Control is clicked.
    /// </summary>
    public event RoutedEventHandler CloseClicked
    {
        add { AddHandler(CloseClickedEvent, value); }

        remove { RemoveHandler(CloseClickedEvent, value); }
    }

    public override void OnApplyTemplate()
    {
        // If the template has no element with this name, nothing is wired and only Escape can
        // close.
        if (GetTemplateChild("PART_CloseButton") is FrameworkElement closeButton)
        {
            // Removing before adding keeps a single subscription when the template is applied
            // again and returns the same element.
            closeButton.PreviewMouseLeftButtonDown -= CloseClick;
            // The preview (tunnelling) mouse-down fires on press, before the element's own click
            // handling, and does not mark the event handled.
            closeButton.PreviewMouseLeftButtonDown += CloseClick;
        }

        base.OnApplyTemplate();
    }

    /// <summary>
    ///   Handles the CloseClick event
    /// </summary>
    protected virtual void CloseClick(object sender, RoutedEventArgs e)
    {
        RaiseCloseClicked();
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        // The key event is never marked handled, so Escape keeps routing after CloseClicked is
        // raised.
        if (e.Key != Key.Escape)
        {
            return;
        }

        RaiseCloseClicked();
    }

    private void RaiseCloseClicked()
    {
        RaiseEvent(new RoutedEventArgs(CloseClickedEvent));
    }
}
