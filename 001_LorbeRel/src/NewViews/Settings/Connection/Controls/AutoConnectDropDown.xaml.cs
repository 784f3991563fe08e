/*
 * Templated drop-down control whose markup children fill MenuItems and whose template must contain
 * a Popup part. The static constructor makes the control pick up its default style by type.
 * OnApplyTemplate then finds the popup and a button part, and a click on that button opens the
 * popup. The popup reference is kept in a field from template application until the clicks arrive.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Melranex.UI.Controls.Controls.Bars;
using Melranex.UI.Controls.Controls.Buttons;


namespace LorbeRel.NewViews.Settings.Connection.Controls
{
    [ActionBarControl]
    [ContentProperty(nameof(MenuItems))]
    public class AutoConnectDropDown : Control
    {
        private const string PauseButtonName = "ButtonToggle";
        private const string ButtonPopupName = "PART_Popup";
        private const string ItemsContainerName = "ItemsContainer";

        private Popup _popup;

        public AutoConnectDropDown()
        {
            // Each instance gets its own collection here, because the dependency property's
            // metadata has no default value and XAML content is added to MenuItems.
            MenuItems = new ObservableCollection<object>();
        }

        public ObservableCollection<object> MenuItems
        {
            get => (ObservableCollection<object>)GetValue(MenuItemsProperty);
            set => SetValue(MenuItemsProperty, value);
        }
        public static readonly DependencyProperty MenuItemsProperty =
            DependencyProperty.Register(nameof(MenuItems), typeof(ObservableCollection<object>), typeof(AutoConnectDropDown), new PropertyMetadata());


        static AutoConnectDropDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoConnectDropDown), new FrameworkPropertyMetadata(typeof(AutoConnectDropDown)));
        }
        
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(AutoConnectDropDown), new PropertyMetadata(null));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Applying a template whose Popup isn't named PART_Popup throws, so any restyle must
            // keep that name. A missing toggle button is tolerated; the popup is then simply never
            // opened by a click.
            _popup = Template.FindName(ButtonPopupName, this) as Popup;

            if (_popup == null)
            {
                throw new ArgumentNullException(ButtonPopupName);
            }

            var pauseButton = Template.FindName(PauseButtonName, this) as StandardButton;

            if (pauseButton != null)
            {
                pauseButton.Click += (sender, args) =>
                {
                    if (_popup != null)
                    {
                        _popup.IsOpen = true;
                    }
                };
            }
        }
    }
}
