/*
 * Defines a control derived from NavigationBar whose look comes from a theme style keyed to this
 * type, and which exposes a bindable IsPrimary flag.
 */
using System.Windows;
using Melranex.UI.Controls.Controls.Bars;

namespace LorbeRel.Views.DarkWebMonitor.Controls
{
    public class EmailListItemBase : NavigationBar
    {
        public static readonly DependencyProperty IsPrimaryProperty = DependencyProperty.Register(
            "IsPrimary",
            typeof(bool),
            typeof(EmailListItemBase),
            new PropertyMetadata(false));

        static EmailListItemBase()
        {
            // Without this override the control would keep NavigationBar's default style key
            // instead of looking up a style keyed to EmailListItemBase.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EmailListItemBase), new FrameworkPropertyMetadata(typeof(EmailListItemBase)));
        }

        public bool IsPrimary
        {
            get => (bool)GetValue(IsPrimaryProperty);
            set => SetValue(IsPrimaryProperty, value);
        }
    }
}
