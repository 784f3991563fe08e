/*
 * A content control that carries a second element, PopupContent, beside its normal content; the
 * static constructor keys its default style to PopupBox, so that style draws both.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.ServerList.Controls
{
    public class PopupBox : ContentControl
    {
        public static readonly DependencyProperty PopupContentProperty =
            DependencyProperty.Register(nameof(PopupContent), typeof(UIElement), typeof(PopupBox), new PropertyMetadata());

        static PopupBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupBox), new FrameworkPropertyMetadata(typeof(PopupBox)));
        }

        public UIElement PopupContent
        {
            get => (UIElement)GetValue(PopupContentProperty);
            set => SetValue(PopupContentProperty, value);
        }
    }
}
