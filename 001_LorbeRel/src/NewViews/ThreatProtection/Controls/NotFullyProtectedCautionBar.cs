/*
 * A lookless WPF control that only stores values for a template to bind to: a title, a button, a
 * collection of threat categories and a show flag. The static constructor points WPF at a style
 * keyed on this type, and the instance constructor gives each control its own empty category
 * collection. No logic runs when any property changes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Melranex.UI.Controls.Controls.Buttons;
using LorbeRel.Core.Models.ThreatProtection;

namespace LorbeRel.NewViews.ThreatProtection.Controls
{
    public class NotFullyProtectedCautionBar : System.Windows.Controls.Control
    {
        // Using a DependencyProperty as the backing store for Title.
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(NotFullyProtectedCautionBar), new PropertyMetadata(""));

        // Using a DependencyProperty as the backing store for Button.
        public static readonly DependencyProperty ButtonProperty = DependencyProperty.Register(
            "Button", typeof(StandardButton), typeof(NotFullyProtectedCautionBar), new PropertyMetadata((object)null));

        // Using a DependencyProperty as the backing store for ThreatCategories.
        public static readonly DependencyProperty ThreatCategoriesProperty =
            DependencyProperty.Register("ThreatCategories", typeof(ObservableCollection<ThreatCategory>),
                typeof(NotFullyProtectedCautionBar), new PropertyMetadata());

        // Using a DependencyProperty as the backing store for ShowCautionBar.
        public static readonly DependencyProperty ShowCautionBarProperty =
            DependencyProperty.Register("ShowCautionBar", typeof(bool),
                typeof(NotFullyProtectedCautionBar), new PropertyMetadata(false));

        /// <summary>
        /// Creating the collection per instance keeps separate bars from sharing one list, which a
        /// default object stored in the metadata would cause.
        /// </summary>
        public NotFullyProtectedCautionBar()
        {
            ThreatCategories = new ObservableCollection<ThreatCategory>();
        }

        /// <summary>
        /// Overriding the default style key makes WPF look up a style keyed on this type; without
        /// it the base Control style applies and the template defined for this bar is not used.
        /// </summary>
        static NotFullyProtectedCautionBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotFullyProtectedCautionBar),
                new System.Windows.FrameworkPropertyMetadata(typeof(NotFullyProtectedCautionBar)));
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public StandardButton Button
        {
            get => (StandardButton)GetValue(ButtonProperty);
            set => SetValue(ButtonProperty, value);
        }

        public ObservableCollection<ThreatCategory> ThreatCategories
        {
            get => (ObservableCollection<ThreatCategory>)GetValue(ThreatCategoriesProperty);
            set => SetValue(ThreatCategoriesProperty, value);
        }

        public bool ShowCautionBar
        {
            get => (bool)GetValue(ShowCautionBarProperty);
            set => SetValue(ShowCautionBarProperty, value);
        }
    }
}
