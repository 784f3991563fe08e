/*
 * TextBox variant for typing IP addresses that lets through only digits and dots. It also carries
 * an IsSaved flag, which is false by default.
 */
using System.Windows;
using Melranex.UI.Controls.Controls.InputFields;


namespace LorbeRel.NewViews.Settings.Connection.Controls
{
    public class TextBoxIP : TextBox
    {
        public bool IsSaved
        {
            get => (bool) GetValue(IsSavedProperty);
            set => SetValue(IsSavedProperty, value);
        }

        public static readonly DependencyProperty IsSavedProperty =
            DependencyProperty.Register(nameof(IsSaved), typeof(bool), typeof(TextBoxIP), new PropertyMetadata(false));
        
        static TextBoxIP()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxIP), new FrameworkPropertyMetadata(typeof(TextBoxIP)));
        }

        public override void OnApplyTemplate()
        {
            PreviewTextInput += (sender, e) =>
            {
                // Only the first character of the input is tested. For example, "7" and "." pass,
                // while "a" or "-" is marked handled and never inserted.
                if (!char.IsDigit(e.Text, 0) && e.Text != ".")
                {
                    e.Handled = true;
                }
            };

            base.OnApplyTemplate();
        }
    }
}
