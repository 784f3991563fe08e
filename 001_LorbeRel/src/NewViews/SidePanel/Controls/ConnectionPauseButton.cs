/*
 * Templated button that opens a popup menu of pause options. Because MenuItems is the content
 * property, child elements declared inside it in markup land in that collection. Clicking the
 * template's toggle button opens the popup and raises ButtonClicked, unless IsBusy is true.
 * Left-clicking a menu element closes the popup again. The template must contain a Popup named
 * PART_Popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Melranex.UI.Controls.Controls.Buttons;

namespace LorbeRel.NewViews.SidePanel.Controls
{
    /// <summary>
    /// Lets markup list menu entries directly as children of the control.
    /// </summary>
    [ContentProperty(nameof(MenuItems))]
    public class ConnectionPauseButton : Control
    {
        private const string PauseButtonName = "ButtonToggle";
        private const string ButtonPopupName = "PART_Popup";

        private Popup _popup;

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(ConnectionPauseButton),
            new PropertyMetadata(null));

        /// <summary>
        /// The metadata default is null; the constructor supplies the collection, so each instance
        /// gets its own rather than all sharing one default object.
        /// </summary>
        public static readonly DependencyProperty MenuItemsProperty = DependencyProperty.Register(
            "MenuItems",
            typeof(ObservableCollection<object>),
            typeof(ConnectionPauseButton), new PropertyMetadata());

        public static readonly RoutedEvent ButtonClickedEvent = EventManager.RegisterRoutedEvent(
            nameof(ButtonClicked), RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(ConnectionPauseButton));

        /// <summary>
        /// While true, clicks on the toggle button are ignored: the popup stays closed and
        /// ButtonClicked is not raised.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy",
            typeof(bool),
            typeof(ConnectionPauseButton),
            new PropertyMetadata(false));

        private const string ItemsContainerName = "ItemsContainer";

        static ConnectionPauseButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionPauseButton),
                new FrameworkPropertyMetadata(typeof(ConnectionPauseButton)));
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public ObservableCollection<object> MenuItems
        {
            get => (ObservableCollection<object>)GetValue(MenuItemsProperty);
            set => SetValue(MenuItemsProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public event RoutedEventHandler ButtonClicked
        {
            add => AddHandler(ButtonClickedEvent, value);
            remove => RemoveHandler(ButtonClickedEvent, value);
        }

        /// <summary>
        /// Runs before markup content is added, so XAML children go into this fresh collection.
        /// </summary>
        public ConnectionPauseButton()
        {
            MenuItems = new ObservableCollection<object>();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without the popup part fails here at once, rather than failing later on
            // the first click.
            _popup = Template.FindName(ButtonPopupName, this) as Popup;
            if (_popup == null)
            {
                throw new ArgumentNullException(ButtonPopupName);
            }

            // If the template lacks a StandardButton with this name, nothing opens the popup.
            if (Template.FindName(PauseButtonName, this) is StandardButton button)
            {
                button.Click += (sender, args) =>
                {
                    if (_popup == null || IsBusy)
                    {
                        return;
                    }

                    // The popup opens before ButtonClicked is raised, so handlers already see it
                    // open.
                    _popup.IsOpen = true;
                    RaiseEvent(new RoutedEventArgs(ButtonClickedEvent));
                };
            }

            if (Template.FindName(ItemsContainerName, this) is ItemsControl itemsContainer)
            {
                // Only elements present in the container when the template is applied get the
                // close handler.
                foreach (var menuItem in itemsContainer.Items)
                {

                    // Only element items such as PauseButtonItem can close the popup on click;
                    // plain data objects in the items get no handler.
                    if (menuItem is FrameworkElement element)
                    {
                        element.MouseLeftButtonUp += (sender, args) =>
                        {
                            _popup.IsOpen = false;
                        };
                    }
                }
            }
        }
    }
}
