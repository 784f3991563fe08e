/*
 * Holds the values a chart line marker needs as dependency properties for a template to bind: a
 * value string, a format string, a vertical position, and styles for the text, the line and the
 * hover states. Unlike the other controls here, its static constructor clears the default style
 * key. As a result, no theme style is found for it by type, and a Style or Template has to be
 * supplied where it is used.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using System.Windows;
using System.Windows.Controls;

public class LineIndicator : Control
{
    /// <summary>
    /// The key field is private, unlike the other key fields, so outside code reaches the value
    /// only through the VerticalPosition wrapper. It defaults to 0.0.
    /// </summary>
    private static readonly DependencyProperty _verticalPositionProperty = DependencyProperty.Register("VerticalPosition", typeof(double), typeof(LineIndicator), new PropertyMetadata(0.0));

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(LineIndicator), new PropertyMetadata(null));
    public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(LineIndicator), new PropertyMetadata(null));
    public static readonly DependencyProperty TextStyleProperty = DependencyProperty.Register("TextStyle", typeof(Style), typeof(LineIndicator), new PropertyMetadata(null));
    public static readonly DependencyProperty LineStyleProperty = DependencyProperty.Register("LineStyle", typeof(Style), typeof(LineIndicator), new PropertyMetadata(null));
    public static readonly DependencyProperty LineHoverStyleProperty = DependencyProperty.Register("LineHoverStyle", typeof(Style), typeof(LineIndicator), new PropertyMetadata(null));
    public static readonly DependencyProperty EllipseHoverStyleProperty = DependencyProperty.Register("EllipseHoverStyle", typeof(Style), typeof(LineIndicator), new PropertyMetadata(null));

    /// <summary>
    /// Nullable wrapper over a string property that starts null; the cast passes null through to
    /// the caller.
    /// </summary>
    public string? Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public string? StringFormat
    {
        get => (string)GetValue(StringFormatProperty);
        set => SetValue(StringFormatProperty, value);
    }

    public double VerticalPosition
    {
        get => (double)GetValue(_verticalPositionProperty);
        set => SetValue(_verticalPositionProperty, value);
    }

    public Style? TextStyle
    {
        get => (Style?)GetValue(TextStyleProperty);
        set => SetValue(TextStyleProperty, value);
    }

    public Style? LineStyle
    {
        get => (Style?)GetValue(LineStyleProperty);
        set => SetValue(LineStyleProperty, value);
    }

    public Style? LineHoverStyle
    {
        get => (Style?)GetValue(LineHoverStyleProperty);
        set => SetValue(LineHoverStyleProperty, value);
    }

    public Style? EllipseHoverStyle
    {
        get => (Style?)GetValue(EllipseHoverStyleProperty);
        set => SetValue(EllipseHoverStyleProperty, value);
    }

    static LineIndicator()
    {
        // Sets the default style key to null instead of typeof(LineIndicator), so WPF finds no
        // theme style for this control by type.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(LineIndicator), new FrameworkPropertyMetadata(defaultValue: null));
    }
}
