/*
 * A content control that also carries a second UIElement, PopupContent, next to its normal
 * content; how both appear is left to the default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel.Controls;

public class PopupBox : ContentControl
{
    public static readonly DependencyProperty PopupContentProperty = DependencyProperty.Register(
        nameof(PopupContent),
        typeof(UIElement),
        typeof(PopupBox),
        new PropertyMetadata()
    );

    /// <summary>
    /// Points the default style key at PopupBox so its own theme style is used instead of
    /// ContentControl's.
    /// </summary>
    static PopupBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata(
            typeof(PopupBox),
            new FrameworkPropertyMetadata(typeof(PopupBox))
        );
    }

    public UIElement PopupContent
    {
        get => (UIElement)GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }
}
