using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LorbeRel.Views.Connection.Dashboard.Controls;

/// <summary>
/// Keeps UX of Button/Toggle button similar like previously set <see href="ActivateOnKeyDownBehavior"/>.
/// </summary>
public static class SpaceKeyActivation
{
    /// <summary>
    /// When true, Space activates the button on key down instead of key up.
    /// </summary>
    public static readonly DependencyProperty ActivateOnKeyDownProperty =
        DependencyProperty.RegisterAttached(
            nameof(ActivateOnKeyDownProperty).Replace("Property", string.Empty),
            typeof(bool),
            typeof(SpaceKeyActivation),
            new PropertyMetadata(false, ActivateOnKeyDownChangedCallback));

    public static void SetActivateOnKeyDown(DependencyObject element, bool value)
    {
        element.SetValue(ActivateOnKeyDownProperty, value);
    }

    public static bool GetActivateOnKeyDown(DependencyObject element)
    {
        return (bool)element.GetValue(ActivateOnKeyDownProperty);
    }

    private static void ActivateOnKeyDownChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is not ButtonBase buttonBase)
        {
            return;
        }

        buttonBase.PreviewKeyDown -= PreviewKeyDownEventHandler;
        if (e.NewValue is bool newValue && newValue)
        {
            buttonBase.PreviewKeyDown += PreviewKeyDownEventHandler;
        }
    }

    private static void PreviewKeyDownEventHandler(object sender, KeyEventArgs e)
    {
        // Only plain Space is handled. Modified presses keep the default handling.
        if (sender is not ButtonBase buttonBase || e.Key != Key.Space || Keyboard.Modifiers != ModifierKeys.None)
        {
            return;
        }

        // Handling the key stops the button's built-in Space handling, so the click is not raised
        // twice.
        e.Handled = true;

        // UI accessibility behavior akin to keyboard space key press on focused Button
        buttonBase.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, buttonBase));

        // So space key is like it is a button with command to click.
        // If you want some adjustments, please make sure its behavior would make sense with UI accessibility in mind.
        if (buttonBase.Command?.CanExecute(buttonBase.CommandParameter) == true)
        {
            buttonBase.Command.Execute(buttonBase.CommandParameter);
        }
    }
}
