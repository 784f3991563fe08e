/*
 * Templated row control for the auto-connect drop-down that shows a label and a checked state.
 * After the template is applied, a click on the template's checkbox part is raised again as the
 * bubbling CheckedClick routed event from this control, so an ancestor can handle it.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings.Connection.Controls
{
    public class AutoConnectDropDownButton : Control
    {
        /// <summary>
        /// Template part name of the checkbox. If the template has no CheckBox with this name,
        /// CheckedClick is never raised and nothing throws.
        /// </summary>
        private const string CheckBoxName = "CheckBoxName";

        private CheckBox _checkBox;

        static AutoConnectDropDownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoConnectDropDownButton), new FrameworkPropertyMetadata(typeof(AutoConnectDropDownButton)));
        }
        
        
        public string Label
        {
            get => (string) GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(nameof(Label), typeof(string), typeof(AutoConnectDropDownButton), new PropertyMetadata(null));
        
        
        public bool IsChecked
        {
            get => (bool) GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(AutoConnectDropDownButton), new PropertyMetadata(false));

        
        public event RoutedEventHandler CheckedClick
        {
            add { AddHandler(CheckedClickEvent, value); }
            remove { RemoveHandler(CheckedClickEvent, value); }
        }

        /// <summary>
        /// Bubble routing lets the event travel up from this control through its ancestors after
        /// the checkbox click.
        /// </summary>
        private static readonly RoutedEvent CheckedClickEvent = EventManager.RegisterRoutedEvent(
            "CheckedClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CheckBox));


        public Visibility DividerVisibility
        {
            get { return (Visibility)GetValue(DividerVisibilityProperty); }
            set { SetValue(DividerVisibilityProperty, value); }
        }
        
        /// <summary>
        /// Collapsed by default, so the divider appears only when a user of the control sets this
        /// property.
        /// </summary>
        public static readonly DependencyProperty DividerVisibilityProperty =
            DependencyProperty.Register("DividerVisibility", typeof(Visibility), typeof(AutoConnectDropDownButton), new PropertyMetadata(Visibility.Collapsed));


        public override void OnApplyTemplate()
        {
            _checkBox = Template.FindName(CheckBoxName, this) as CheckBox;

            if (_checkBox != null)
            {
                // The handler is attached to whichever checkbox the current template supplies. The
                // raised event args carry no checked state of their own.
                _checkBox.Click += (sender, args) =>
                {
                    RaiseEvent(new RoutedEventArgs(CheckedClickEvent));
                };
            }

            base.OnApplyTemplate();
        }
    }
}
