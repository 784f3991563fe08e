/*
 * A WPF user control with a bindable string Text property that defaults to empty; its static
 * constructor makes the control look for a default style keyed on its own type instead of
 * UserControl's.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.Status.Controls
{
    [Obsolete("WVPN-3742")]
    public class StatusBulletStrip : UserControl
    {
        /// <summary>
        /// Text is a dependency property so it can be bound and styled, and the wrapper below only
        /// forwards to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text),
                typeof(string),
                typeof(StatusBulletStrip),
                new PropertyMetadata(string.Empty));

        static StatusBulletStrip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusBulletStrip),
                new FrameworkPropertyMetadata(typeof(StatusBulletStrip)));
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
