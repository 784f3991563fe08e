/*
 * Lookless user control with one string dependency property, Text, which defaults to empty; its
 * visuals come from a default style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Status.Controls
{
    public class StatusBulletStrip : UserControl
    {
        public static readonly DependencyProperty TextProperty;

        static StatusBulletStrip()
        {
            // Registering in the static constructor makes the property exist before any instance
            // reads or writes Text.
            TextProperty = DependencyProperty.Register(
                nameof(Text),
                typeof(string),
                typeof(StatusBulletStrip),
                new PropertyMetadata(""));

            // Without this override, WPF would apply the UserControl default style instead of a
            // style keyed to StatusBulletStrip.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(StatusBulletStrip),
                new FrameworkPropertyMetadata(typeof(StatusBulletStrip)));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
