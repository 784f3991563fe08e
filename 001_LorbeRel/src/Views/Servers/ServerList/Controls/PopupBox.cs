/*
 * Declares a content control whose style key is its own type, so its default template comes from
 * the theme lookup, and which carries a second element in PopupContent for that template to
 * present.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList.Controls;

public class PopupBox : ContentControl
{
    static PopupBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupBox), new FrameworkPropertyMetadata(typeof(PopupBox)));
    }

    public static readonly DependencyProperty PopupContentProperty = DependencyProperty.Register(
        nameof(PopupContent), typeof(UIElement), typeof(PopupBox), new PropertyMetadata());

    public UIElement? PopupContent
    {
        get => (UIElement?)GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }
}
