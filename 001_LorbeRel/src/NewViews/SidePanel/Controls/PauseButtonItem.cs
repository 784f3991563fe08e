/*
 * Lookless control that carries a Label string, with its look coming from the theme style keyed to
 * its type. Placed among a ConnectionPauseButton's menu items, a left-click on it closes that
 * button's popup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.SidePanel.Controls
{
    public class PauseButtonItem : Control
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(PauseButtonItem), new PropertyMetadata(null));

        static PauseButtonItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PauseButtonItem),
                new FrameworkPropertyMetadata(typeof(PauseButtonItem)));
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }
    }
}
