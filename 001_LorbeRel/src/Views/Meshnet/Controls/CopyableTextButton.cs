/*
 * A button that copies its primary and secondary text to the system clipboard when clicked. The
 * hover brush, tooltip texts and text style are only stored here as dependency properties; this
 * class reads none of them. The click handler is attached when the template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WinClipboard = System.Windows.Clipboard;

namespace LorbeRel.Views.Meshnet.Controls
{
    public class CopyableTextButton : Button
    {
        public static readonly DependencyProperty HoverColorProperty;
        public static readonly DependencyProperty PrimaryTextProperty;
        public static readonly DependencyProperty SecondaryTextProperty;
        public static readonly DependencyProperty TooltipTextProperty;
        public static readonly DependencyProperty CopiedTooltipTextProperty;
        public static readonly DependencyProperty TextBlockStyleProperty;

        /// <summary>
        /// WPF may apply a template more than once, so the handler is removed before it is added.
        /// This keeps exactly one subscription, so each click copies once.
        /// </summary>
        public override void OnApplyTemplate()
        {
            Click -= CopyableTextButton_Click;
            Click += CopyableTextButton_Click;
        }

        /// <summary>
        /// Each property is registered with empty metadata, so every one defaults to null, and the
        /// default style is keyed to this type.
        /// </summary>
        static CopyableTextButton()
        {
            HoverColorProperty = DependencyProperty.Register(nameof(HoverColor), typeof(Brush), typeof(CopyableTextButton), new PropertyMetadata());
            PrimaryTextProperty = DependencyProperty.Register(nameof(PrimaryText), typeof(string), typeof(CopyableTextButton), new PropertyMetadata());
            SecondaryTextProperty = DependencyProperty.Register(nameof(SecondaryText), typeof(string), typeof(CopyableTextButton), new PropertyMetadata());
            TooltipTextProperty = DependencyProperty.Register(nameof(TooltipText), typeof(string), typeof(CopyableTextButton), new PropertyMetadata());
            CopiedTooltipTextProperty = DependencyProperty.Register(nameof(CopiedTooltipText), typeof(string), typeof(CopyableTextButton), new PropertyMetadata());
            TextBlockStyleProperty = DependencyProperty.Register(nameof(TextBlockStyle), typeof(Style), typeof(CopyableTextButton), new PropertyMetadata());
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CopyableTextButton), new FrameworkPropertyMetadata(typeof(CopyableTextButton)));
        }

        public Brush HoverColor
        {
            get => (Brush)GetValue(HoverColorProperty);
            set => SetValue(HoverColorProperty, value);
        }

        public string PrimaryText
        {
            get => (string)GetValue(PrimaryTextProperty);
            set => SetValue(PrimaryTextProperty, value);
        }

        public string SecondaryText
        {
            get => (string)GetValue(SecondaryTextProperty);
            set => SetValue(SecondaryTextProperty, value);
        }

        public string TooltipText
        {
            get => (string)GetValue(TooltipTextProperty);
            set => SetValue(TooltipTextProperty, value);
        }

        public string CopiedTooltipText
        {
            get => (string)GetValue(CopiedTooltipTextProperty);
            set => SetValue(CopiedTooltipTextProperty, value);
        }

        public Style TextBlockStyle
        {
            get => (Style)GetValue(TextBlockStyleProperty);
            set => SetValue(TextBlockStyleProperty, value);
        }

        private void CopyableTextButton_Click(object sender, RoutedEventArgs e)
        {
            // Clipboard calls can throw while another process holds the clipboard. The failure is
            // swallowed, so a click never crashes the view; in that case nothing is copied.
            try
            {
                // The two strings are joined with no separator, and a null part adds nothing:
                // PrimaryText "abc" with SecondaryText null copies "abc".
                WinClipboard.SetDataObject(PrimaryText + SecondaryText);
            }
            catch
            {
                // System clipboard is busy and not required in this case.
            }
        }
    }
}
