// Stands in for the maker's UI controls library (Melranex.UI.Controls): a text box that can show an error state.
using System.Windows;

namespace Melranex.UI.Controls.Controls.InputFields
{
    public class TextBox : System.Windows.Controls.TextBox
    {
        public static readonly DependencyProperty IsErrorProperty =
            DependencyProperty.Register(nameof(IsError), typeof(bool), typeof(TextBox), new PropertyMetadata(false));

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }
    }
}
