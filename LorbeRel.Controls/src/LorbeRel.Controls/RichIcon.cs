// The LorbeRel controls library (LorbeRel.Controls assembly): a named vector icon (blank placeholder).
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Controls
{
    public class RichIcon : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(string), typeof(RichIcon), new PropertyMetadata(null));

        public string Kind
        {
            get => (string)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
