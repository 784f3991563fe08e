/*
 * Declares the two attached properties that view lookup reads: UseOrigin marks an element, and
 * Origin on an enclosing ViewScope supplies the context used to find or bind that element's view.
 * The instance properties are shortcuts for setting both on the ViewScope itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Configuration.Extensions.View;

public class ViewScope : ContentControl
{
    public static readonly DependencyProperty OriginProperty = DependencyProperty.RegisterAttached(
        "Origin",
        typeof(object),
        typeof(ViewScope),
        null);

    /// <summary>
    /// Defaults to false, so elements use the normal lookup unless they are marked.
    /// </summary>
    public static readonly DependencyProperty UseOriginProperty = DependencyProperty.RegisterAttached(
        "UseOrigin",
        typeof(bool),
        typeof(ViewScope),
        new PropertyMetadata(false));

    public object Origin
    {
        get => GetOrigin(this);
        set => SetOrigin(this, value);
    }

    public bool UseOrigin
    {
        get => GetUseOrigin(this);
        set => SetUseOrigin(this, value);
    }

    public static object? GetOrigin(DependencyObject d) => d.GetValue(OriginProperty);

    public static void SetOrigin(DependencyObject d, object value) => d.SetValue(OriginProperty, value);

    /// <summary>
    /// The cast relies on the registered bool type and its false default, so it never receives
    /// null.
    /// </summary>
    public static bool GetUseOrigin(DependencyObject d) => (bool)d.GetValue(UseOriginProperty);

    public static void SetUseOrigin(DependencyObject d, bool value) => d.SetValue(UseOriginProperty, value);
}
