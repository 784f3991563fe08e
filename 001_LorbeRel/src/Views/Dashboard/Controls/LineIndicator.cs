/*
 * A property-only control for a chart line marker: it holds a text value, a format string, a
 * vertical offset and four optional styles, and its single static constructor sets up style
 * lookup. It has no methods or event handlers of its own, so anything that uses these values does
 * so by binding to them from markup or by setting them in code. Each property is a dependency
 * property, so values can come from bindings, styles or local assignment.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Controls
{
    public class LineIndicator : Control
    {
        /// <summary>
        /// Unlike the other registrations, this field is private, so outside code reaches the value
        /// only through the VerticalPosition wrapper; when unset, it reads 0.0.
        /// </summary>
        private static readonly DependencyProperty _verticalPositionProperty =
            DependencyProperty.Register(nameof(VerticalPosition), typeof(double), typeof(LineIndicator),
            new PropertyMetadata(0.0D));

        /// <summary>
        /// Holds the displayed value as a string, defaulting to null; this class does no numeric
        /// formatting itself, so callers pass ready-made text.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(string), typeof(LineIndicator),
            new PropertyMetadata(null));

        /// <summary>
        /// Kept next to Value, but nothing in this class reads it or applies it to Value.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty =
            DependencyProperty.Register(nameof(StringFormat), typeof(string), typeof(LineIndicator),
            new PropertyMetadata(null));

        /// <summary>
        /// This style and the three below default to null, so each stays unset until markup, a
        /// style or code assigns one.
        /// </summary>
        public static readonly DependencyProperty TextStyleProperty =
            DependencyProperty.Register(nameof(TextStyle), typeof(Style), typeof(LineIndicator),
            new PropertyMetadata(null));

        public static readonly DependencyProperty LineStyleProperty =
            DependencyProperty.Register(nameof(LineStyle), typeof(Style), typeof(LineIndicator),
            new PropertyMetadata(null));

        public static readonly DependencyProperty LineHoverStyleProperty =
            DependencyProperty.Register(nameof(LineHoverStyle), typeof(Style), typeof(LineIndicator),
            new PropertyMetadata(null));

        public static readonly DependencyProperty EllipseHoverStyleProperty =
            DependencyProperty.Register(nameof(EllipseHoverStyle), typeof(Style), typeof(LineIndicator),
            new PropertyMetadata(null));

        /// <summary>
        /// Runs once per type, before any instance exists, and overrides the inherited default
        /// style key metadata with a null default.
        /// </summary>
        static LineIndicator()
            => DefaultStyleKeyProperty.OverrideMetadata(typeof(LineIndicator),
                new FrameworkPropertyMetadata(null));

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string StringFormat
        {
            get => (string)GetValue(StringFormatProperty);
            set => SetValue(StringFormatProperty, value);
        }

        /// <summary>
        /// The cast in the getter holds because the registration fixes the type to double with a
        /// 0.0 default.
        /// </summary>
        public double VerticalPosition
        {
            get => (double)GetValue(_verticalPositionProperty);
            set => SetValue(_verticalPositionProperty, value);
        }

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }

        public Style LineStyle
        {
            get => (Style)GetValue(LineStyleProperty);
            set => SetValue(LineStyleProperty, value);
        }

        public Style LineHoverStyle
        {
            get => (Style)GetValue(LineHoverStyleProperty);
            set => SetValue(LineHoverStyleProperty, value);
        }

        public Style EllipseHoverStyle
        {
            get => (Style)GetValue(EllipseHoverStyleProperty);
            set => SetValue(EllipseHoverStyleProperty, value);
        }
    }
}
