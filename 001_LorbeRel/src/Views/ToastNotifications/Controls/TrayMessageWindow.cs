using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.ToastNotifications.Controls;

/// <summary>
/// Provides the base class for tray message windows.
/// </summary>
[TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
public class TrayMessageWindow : ContentControl
{
    /// <summary>
    /// Close button clicked routed event
    /// </summary>
    public static readonly RoutedEvent CloseClickedEvent;

    /// <summary>
    /// Close button clicked event
    /// </summary>
    public event RoutedEventHandler CloseClicked
    {
        add => AddHandler(CloseClickedEvent, value);
        remove => RemoveHandler(CloseClickedEvent, value);
    }

    /// <summary>
    /// Static constructor, which uses the type name as default resource style key.
    /// </summary>
    static TrayMessageWindow()
    {
        // Bubbles, so handlers on ancestor elements also receive CloseClicked.
        CloseClickedEvent = EventManager.RegisterRoutedEvent("CloseClicked", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(TrayMessageWindow));
        // Without this override the ContentControl style would apply and PART_CloseButton would
        // never exist.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TrayMessageWindow),
            new FrameworkPropertyMetadata(typeof(TrayMessageWindow)));
    }

    public TrayMessageWindow()
    {
        // The preview (tunnelling) key event sees Escape even when a focused child would handle
        // it.
        PreviewKeyDown += OnPreviewKeyDown;
    }

    public override void OnApplyTemplate()
    {
        // A template without PART_CloseButton is allowed; Escape then remains the only way to
        // close.
        if (GetTemplateChild("PART_CloseButton") is FrameworkElement closeButton)
        {
            // Detaching first keeps a single handler if the template is applied again, so one
            // press raises one event.
            closeButton.PreviewMouseLeftButtonDown -= CloseClick;
            // Preview mouse-down fires before the button can mark the click handled, and it raises
            // the event on press, not release.
            closeButton.PreviewMouseLeftButtonDown += CloseClick;
        }

        base.OnApplyTemplate();
    }

    /// <summary>
    ///     Raises CloseClicked event on close button clicked.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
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
