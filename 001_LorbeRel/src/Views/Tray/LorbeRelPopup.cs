/*
 * Hosts a tray view in a popup that stays open until keyboard focus leaves it, and focuses the
 * view once it has opened.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace LorbeRel.Views.Tray;

public class LorbeRelPopup : Popup
{
    public LorbeRelPopup(UIElement child)
    {
        // StaysOpen keeps outside clicks from closing the popup; losing keyboard focus closes it
        // instead, in the handler below.
        StaysOpen = true;
        AllowsTransparency = true;
        Child = child;
        PopupAnimation = PopupAnimation.None;
        IsKeyboardFocusWithinChanged += LorbeRelPopup_IsKeyboardFocusWithinChanged;
        Opened += OnOpened;
    }

    private void LorbeRelPopup_IsKeyboardFocusWithinChanged(
        object sender,
        DependencyPropertyChangedEventArgs e
    )
    {
        var newValue = e.NewValue;
        // Only a change to false while open closes the popup; gaining focus leaves it as it is.
        if (newValue is bool newBoolValue && !newBoolValue && IsOpen)
        {
            IsOpen = false;
        }
    }

    private void OnOpened(object? sender, EventArgs e)
    {
        // Focus is deferred to ApplicationIdle so that it is set after higher-priority dispatcher
        // work, such as layout and rendering of the opened popup, has run.
        Dispatcher.BeginInvoke(
            () =>
            {
                if (Child is FrameworkElement trayPopupView)
                {
                    trayPopupView.Focus();
                    Keyboard.Focus(trayPopupView);
                }
            },
            DispatcherPriority.ApplicationIdle
        );
    }
}
