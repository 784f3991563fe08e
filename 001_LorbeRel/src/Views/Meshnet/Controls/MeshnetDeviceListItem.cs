/*
 * An ActionBar subtype that holds an ObservableCollection of MenuItem entries for incoming
 * connections as a dependency property and uses a default style keyed to its own type.
 */
using Melranex.UI.Controls.Controls.Bars;
using System.Collections.ObjectModel;
using System.Windows;
using MenuItem = Melranex.UI.Controls.Controls.ContextMenu.MenuItem;

namespace LorbeRel.Views.Meshnet.Controls
{
    public class MeshnetDeviceListItem : ActionBar
    {
        public static readonly DependencyProperty IncomingConnectionContextMenuItemsProperty;

        static MeshnetDeviceListItem()
        {
            // No collection is created here, so the property stays null until a value is set or
            // bound.
            IncomingConnectionContextMenuItemsProperty = DependencyProperty.Register(nameof(IncomingConnectionContextMenuItems), typeof(ObservableCollection<MenuItem>), typeof(MeshnetDeviceListItem), new PropertyMetadata());
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeshnetDeviceListItem), new FrameworkPropertyMetadata(typeof(MeshnetDeviceListItem)));
        }

        public ObservableCollection<MenuItem> IncomingConnectionContextMenuItems
        {
            get => (ObservableCollection<MenuItem>)GetValue(IncomingConnectionContextMenuItemsProperty);
            set => SetValue(IncomingConnectionContextMenuItemsProperty, value);
        }
    }
}
