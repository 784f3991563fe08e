/*
 * Extends NavigationBar with a bindable collection of MenuItem objects for incoming-connection
 * context menus. It also points WPF at a default style keyed to this class instead of the
 * inherited one.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Bars;

namespace LorbeRel.NewViews.Meshnet.Controls
{
    public class MeshnetDeviceListItem : NavigationBar
    {
        /// <summary>
        /// Registered with no default value, so the property reads null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty IncomingConnectionContextMenuItemsProperty =
            DependencyProperty.Register(nameof(IncomingConnectionContextMenuItems), typeof(ObservableCollection<MenuItem>),
                typeof(MeshnetDeviceListItem), new PropertyMetadata());

        static MeshnetDeviceListItem()
        {
            // Without this override, the control would keep resolving the NavigationBar default
            // style key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeshnetDeviceListItem),
                new FrameworkPropertyMetadata(typeof(MeshnetDeviceListItem)));
        }

        public ObservableCollection<MenuItem> IncomingConnectionContextMenuItems
        {
            get => (ObservableCollection<MenuItem>)GetValue(IncomingConnectionContextMenuItemsProperty);
            set => SetValue(IncomingConnectionContextMenuItemsProperty, value);
        }
    }
}
