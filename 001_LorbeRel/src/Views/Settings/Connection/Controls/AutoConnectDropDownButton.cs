/*
 * Item container for AutoConnectDropDown, carrying a label, a checked state and a divider
 * visibility for its template to bind. When the template contains the named check box, a click on
 * it and Space or Enter on the item both raise the same bubbling CheckedClick event. Listeners
 * therefore get one event for both mouse and keyboard toggling. This class never changes IsChecked
 * itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.Settings.Connection.Controls
{
    public class AutoConnectDropDownButton : ComboBoxItem
    {
        private const string CheckBoxName = "CheckBoxName";
        private CheckBox? _checkBox;

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label",
            typeof(string),
            typeof(AutoConnectDropDownButton),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            "IsChecked",
            typeof(bool),
            typeof(AutoConnectDropDownButton),
            new PropertyMetadata(false));

        /// <summary>
        /// Bubbling lets ancestors such as the drop-down handle clicks from every item; the field
        /// is private, so handlers attach through the CheckedClick wrapper.
        /// </summary>
        private static readonly RoutedEvent CheckedClickEvent = EventManager.RegisterRoutedEvent(
            nameof(CheckedClick),
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(AutoConnectDropDownButton));

        /// <summary>
        /// Collapsed by default, so the divider appears only on items that set it.
        /// </summary>
        public static readonly DependencyProperty DividerVisibilityProperty = DependencyProperty.Register(
            "DividerVisibility",
            typeof(Visibility),
            typeof(AutoConnectDropDownButton),
            new PropertyMetadata(Visibility.Collapsed));

        static AutoConnectDropDownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(AutoConnectDropDownButton),
                new FrameworkPropertyMetadata(typeof(AutoConnectDropDownButton)));
        }

        public string? Label
        {
            get => (string?)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public event RoutedEventHandler CheckedClick
        {
            add => AddHandler(CheckedClickEvent, value);
            remove => RemoveHandler(CheckedClickEvent, value);
        }

        public Visibility DividerVisibility
        {
            get => (Visibility)GetValue(DividerVisibilityProperty);
            set => SetValue(DividerVisibilityProperty, value);
        }

        public override void OnApplyTemplate()
        {
            _checkBox = Template.FindName(CheckBoxName, this) as CheckBox;
            // Without the check box in the template, neither handler is attached and the item
            // never raises CheckedClick.
            if (_checkBox is not null)
            {
                _checkBox.Click += (_, _) =>
                {
                    RaiseEvent(new RoutedEventArgs(CheckedClickEvent));
                };

                // PreviewKeyDown tunnels, so this runs before descendants see the key; it does not
                // mark the event handled, so normal key handling still follows.
                WeakEventManager<AutoConnectDropDownButton, KeyEventArgs>.AddHandler(
                    this,
                    nameof(PreviewKeyDown),
                    PreviewKeyDownEventHandler);
            }

            base.OnApplyTemplate();
        }

        private void PreviewKeyDownEventHandler(object? sender, KeyEventArgs e)
        {
            if (e.Key is Key.Space or Key.Enter)
            {
                RaiseEvent(new RoutedEventArgs(CheckedClickEvent));
            }
        }
    }
}
