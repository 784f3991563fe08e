using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.VpnConnection.SpecificLocation;

/// <summary>
/// Attached behavior that moves the caret of a <see cref="TextBox"/> to the end of its text when text is added
/// while the caret sits at index 0. <br/>
/// Text changes that leave the caret elsewhere are left untouched.
/// </summary>
public static class PreserveCaretBehavior
{
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(PreserveCaretBehavior),
            new PropertyMetadata(false, OnIsEnabledChanged));

    public static bool GetIsEnabled(DependencyObject element) => (bool)element.GetValue(IsEnabledProperty);

    public static void SetIsEnabled(DependencyObject element, bool value) =>
        element.SetValue(IsEnabledProperty, value);

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBox textBox)
        {
            return;
        }

        // Detach first so re-enabling never subscribes twice and disabling leaves no handler
        // behind.
        textBox.TextChanged -= OnTextChanged;
        if ((bool)e.NewValue)
        {
            textBox.TextChanged += OnTextChanged;
        }
    }

    private static void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // Acts only when the caret is at the start, e.g. after text is set programmatically; a
        // caret elsewhere means the user placed it.
        if (sender is not TextBox textBox || textBox.CaretIndex != 0)
        {
            return;
        }

        var textValue = textBox.Text;
        // Null or empty text has no end to move to.
        if (textValue is not { Length: > 0 })
        {
            return;
        }

        // Only insertions count; a deletion that leaves the caret at 0 is left alone.
        var seeded = e.Changes.Any(change => change.AddedLength > 0);
        if (seeded)
        {
            // For "Paris" seeded into an empty box with the caret at 0, the caret moves to index
            // 5.
            textBox.CaretIndex = textBox.Text.Length;
        }
    }
}
