/*
 * A control with no logic of its own that displays one text value; its template comes from the
 * default style keyed by BenefitItem.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Controls
{
    public class BenefitItem : Control
    {
        /// <summary>
        /// The registered name "Text" must match the CLR property name for bindings to resolve it;
        /// the default is null.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(BenefitItem), new PropertyMetadata(null));

        static BenefitItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BenefitItem), new FrameworkPropertyMetadata(typeof(BenefitItem)));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
