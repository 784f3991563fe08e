/*
 * Content control with an extra PopupContent dependency property holding a UIElement, so a
 * template can show the main content alongside a separate popup element.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.Controls
{
    public class PopupBox : ContentControl
    {
        public static readonly DependencyProperty PopupContentProperty = DependencyProperty.Register(
            "PopupContent",
            typeof(UIElement),
            typeof(PopupBox),
            new PropertyMetadata());

        static PopupBox()
        {
            // Without this override, the control would use the ContentControl default style
            // instead of one keyed to the PopupBox type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupBox), new FrameworkPropertyMetadata(typeof(PopupBox)));
        }

        public UIElement PopupContent
        {
            get => (UIElement)GetValue(PopupContentProperty);
            set => SetValue(PopupContentProperty, value);
        }
    }
}
